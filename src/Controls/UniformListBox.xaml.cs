using System.Windows;
using System.Windows.Controls;

namespace Norremex.Controls
{
    /// <summary>
    /// UniformListBox.xaml 的互動邏輯
    /// </summary>
    public partial class UniformListBox : System.Windows.Controls.ListBox
    {
        /// <summary>
        /// Only loads the XAML; layout behaviour comes from the Rows and Columns properties below.
        /// </summary>
        public UniformListBox()
        {
            // Required to initialize variables
            InitializeComponent();
        }

        // Gets the rows property.
        public int Rows
        {
            // Rows and Columns both default to 1 from their registered metadata. No coercion or
            // validation callback is registered, so zero or negative values are stored as given.
            get { return (int)GetValue(RowsProperty); }
            set { SetValue(RowsProperty, value); }
        }

        // Using a DependencyProperty as the backing store for Rows.
        public static readonly DependencyProperty RowsProperty =
            DependencyProperty.Register(
                "Rows",
                typeof(int),
                typeof(UniformListBox),
                new PropertyMetadata(1));


        //Using a DependencyProperty as the backing store for Columns.
        public static readonly DependencyProperty ColumnsProperty =
         DependencyProperty.Register(
            "Columns",
            typeof(int),
            typeof(UniformListBox),
            new PropertyMetadata(1));

        // Gets the columns property.
        public int Columns
        {
            get { return (int)GetValue(ColumnsProperty); }
            set { SetValue(ColumnsProperty, value); }
        }
    }
}
