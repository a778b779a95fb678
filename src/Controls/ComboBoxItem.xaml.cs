/*
 * A combo-box item that carries a numeric Value and an arbitrary Key, plus four brushes for the
 * hover and selected states. The class only stores these brushes and never reads them itself. A
 * left-button press is handled according to the items control that generated the item. Inside a
 * ComboBox the base handling runs unchanged. Anywhere else the item selects itself.
 */
using System.Windows.Controls;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Controls.Primitives;
using System.Windows.Input;


namespace Norremex.Controls
{
    public partial class ComboBoxItem : System.Windows.Controls.ComboBoxItem 
    {

        /// <summary>
        /// Value defaults to 0.0. Because the property is registered as double, SetValue with a
        /// value of any other type fails at runtime.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value",
                                                                                      typeof(double),
                                                                                      typeof(ComboBoxItem), new
                                                                                            PropertyMetadata(default(double)));
        /// <summary>
        /// Key has no default value in its metadata, so it reads as null until it is set, and it
        /// accepts any object.
        /// </summary>
        public static readonly DependencyProperty KeyProperty = DependencyProperty.Register("Key", 
                                                                                            typeof(object), 
                                                                                            typeof(ComboBoxItem), 
                                                                                            new PropertyMetadata());

        /// <summary>
        /// The defaults come from the static Brushes class, whose brushes are frozen and shared by
        /// every item. To change the look of one item, assign a new brush instead of modifying the
        /// default one.
        /// </summary>
        public static readonly DependencyProperty MouseOverForegroundProperty = DependencyProperty.Register("MouseOverForeground", 
                                                                                             typeof(Brush), 
                                                                                             typeof(ComboBoxItem), 
                                                                                             new PropertyMetadata(Brushes.Black));
        public static readonly DependencyProperty SelectedForegroundProperty = DependencyProperty.Register("SelectedForeground", 
                                                                                                           typeof(Brush),
                                                                                                           typeof(ComboBoxItem),
                                                                                                           new PropertyMetadata(Brushes.White));

        public static readonly DependencyProperty MouseOverBackgroundProperty = DependencyProperty.Register("MouseOverBackground", 
                                                                                                            typeof(Brush), 
                                                                                                            typeof(ComboBoxItem), 
                                                                                                            new PropertyMetadata(Brushes.White));
        public static readonly DependencyProperty SelectedBackgroundProperty = DependencyProperty.Register("SelectedBackground",
                                                                                                            typeof(Brush),
                                                                                                            typeof(ComboBoxItem),
                                                                                                           new PropertyMetadata(Brushes.LightBlue));



        #region Construct, Properties

        /// <summary>
        /// XAML and bindings call GetValue/SetValue directly and skip these wrappers, so any logic
        /// added to a setter would not run for them.
        /// </summary>
        public double Value
        {
            get { return (double)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }
        public object Key
        {
            get { return GetValue(KeyProperty); }
            set{ SetValue(KeyProperty, value); }
        }
        public Brush MouseOverForeground
        {
            get { return (Brush)GetValue(ComboBoxItem.MouseOverForegroundProperty); }
            set { SetValue(ComboBoxItem.MouseOverForegroundProperty, value); }
        }
        public Brush SelectedForeground
        {
            get { return (Brush)GetValue(ComboBoxItem.SelectedForegroundProperty); }
            set { SetValue(ComboBoxItem.SelectedForegroundProperty, value); }
        }

        public Brush MouseOverBackground
        {
            get { return (Brush)GetValue(MouseOverBackgroundProperty); }
            set { SetValue(MouseOverBackgroundProperty, value); }
        }
        public Brush SelectedBackground
        {
            get { return (Brush)GetValue(ComboBoxItem.SelectedBackgroundProperty); }
            set { SetValue(SelectedBackgroundProperty, value); }
        }

        
        public ComboBoxItem( )
        {
            // Loads the paired XAML for this partial class, so it must stay in the constructor.
            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// In a list box a click selects the item, as a ListBoxItem's does; WPF's ComboBoxItem
        /// takes the click for a combo box only.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            // ItemsControlFromItemContainer returns null for an item no control generated. The
            // `is` test is then false, so a stand-alone item also selects itself on click. For
            // example, an item inside a ListBox takes the self-select path below.
            if (ItemsControl.ItemsControlFromItemContainer(this) is System.Windows.Controls.ComboBox)
            {
                base.OnMouseLeftButtonDown(e);
                // The return keeps a combo-box click from also running the self-select path.
                return;
            }
            IsSelected = true;
            // Marking the event handled stops it from bubbling, so parent elements do not also
            // react to the same click.
            e.Handled = true;
        }
    }
}
