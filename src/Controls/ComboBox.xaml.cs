/*
 * Extends the WPF ComboBox with styling dependency properties: a warning flag, box size, popup
 * margin, border and corner settings, arrow placement and size, and foreground and background
 * brushes for the arrow and for mouse-over, pressed and warning states. Each CLR property only
 * wraps GetValue and SetValue, so the values live in the dependency property system, where XAML
 * setters, styles and bindings can reach them. The constructor loads the companion XAML through
 * InitializeComponent, and the class holds no other logic.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;

namespace Norremex.Controls
{
	/// <summary>
	/// ComboBox.xaml 的互動邏輯
	/// </summary>
	public partial class ComboBox : System.Windows.Controls.ComboBox
	{
		#region dependency-property
		/// <summary>
		/// Set by bindings rather than by code here; MainWindow binds it one-way to the mode value
		/// through an EqualConverter. A binding or style writes through OnWarningProperty directly
		/// and skips this setter, so logic added to any wrapper in this class would not run for
		/// those writes.
		/// </summary>
		public bool OnWarning
		{
			get { return (bool)GetValue(OnWarningProperty); }
			set { SetValue(OnWarningProperty, value); }
		}

		/// <summary>
		/// The registered name must stay equal to the wrapper's name for XAML and bindings to
		/// resolve it. Inside this namespace the class name hides the base one, so typeof(ComboBox)
		/// here means this subclass.
		/// </summary>
		public static readonly DependencyProperty OnWarningProperty =
			DependencyProperty.Register("OnWarning", typeof(bool), typeof(ComboBox), new PropertyMetadata(false));
		
		public double BoxWidth
		{
			get { return (double)GetValue(BoxWidthProperty); }
			set { SetValue(BoxWidthProperty, value); }
		}

		/// <summary>
		/// NaN is the default for both box sizes. WPF uses the same value for an unset Width or
		/// Height to mean automatic sizing.
		/// </summary>
		public static readonly DependencyProperty BoxWidthProperty =
			DependencyProperty.Register("BoxWidth", typeof(double), typeof(ComboBox), new PropertyMetadata(Double.NaN));

		public double BoxHeight
		{
			get { return (double)GetValue(BoxHeightProperty); }
			set { SetValue(BoxHeightProperty, value); }
		}

		public static readonly DependencyProperty BoxHeightProperty =
			DependencyProperty.Register("BoxHeight", typeof(double), typeof(ComboBox), new PropertyMetadata(Double.NaN));

		public Thickness PopupMargin
		{
			get { return (Thickness)GetValue(PopupMarginProperty); }
			set { SetValue(PopupMarginProperty, value); }
		}

		/// <summary>
		/// Thickness and CornerRadius are structs, so code that reads these defaults gets its own
		/// copy of the value.
		/// </summary>
		public static readonly DependencyProperty PopupMarginProperty =
			DependencyProperty.Register("PopupMargin", typeof(Thickness), typeof(ComboBox), new PropertyMetadata(new Thickness(0)));

		public Thickness PopupBorderThickness
		{
			get { return (Thickness)GetValue(PopupBorderThicknessProperty); }
			set { SetValue(PopupBorderThicknessProperty, value); }
		}

		public static readonly DependencyProperty PopupBorderThicknessProperty =
			DependencyProperty.Register("PopupBorderThickness", typeof(Thickness), typeof(ComboBox), new PropertyMetadata(new Thickness(0)));

		public CornerRadius PopupCornerRadius
		{
			get { return (CornerRadius)GetValue(PopupCornerRadiusProperty); }
			set { SetValue(PopupCornerRadiusProperty, value); }
		}

		public static readonly DependencyProperty PopupCornerRadiusProperty =
            DependencyProperty.Register("PopupCornerRadius", typeof(CornerRadius), typeof(ComboBox), new PropertyMetadata(new CornerRadius(0)));

		public Brush PopupBorderBrush
		{
			get { return (Brush)GetValue(PopupBorderBrushProperty); }
			set { SetValue(PopupBorderBrushProperty, value); }
		}

        /// <summary>
        /// Brushes.Black is a frozen, shared brush. It can serve as the one default for all
        /// instances, and callers must replace it rather than change it.
        /// </summary>
        public static readonly DependencyProperty PopupBorderBrushProperty =
            DependencyProperty.Register("PopupBorderBrush", typeof(Brush), typeof(ComboBox), new PropertyMetadata(Brushes.Black));

        public string ArrowPlacement
        {
            get { return (string)GetValue(ArrowPlacementProperty); }
            set { SetValue(ArrowPlacementProperty, value); }
        }

        /// <summary>
        /// The placement is a plain string with the default "None". Nothing here checks its value,
        /// so any string is accepted.
        /// </summary>
        public static readonly DependencyProperty ArrowPlacementProperty =
            DependencyProperty.Register("ArrowPlacement", typeof(string), typeof(ComboBox), new PropertyMetadata("None"));

		public double ArrowWidth
		{
			get { return (double)GetValue(ArrowWidthProperty); }
			set { SetValue(ArrowWidthProperty, value); }
		}

		/// <summary>
		/// Defaults must match the registered type exactly. 15.0 is a double, whereas 15 would be
		/// an int and make registration throw.
		/// </summary>
		public static readonly DependencyProperty ArrowWidthProperty =
			DependencyProperty.Register("ArrowWidth", typeof(double), typeof(ComboBox), new PropertyMetadata(15.0));

		public double ArrowHeight
		{
			get { return (double)GetValue(ArrowHeightProperty); }
			set { SetValue(ArrowHeightProperty, value); }
		}

		public static readonly DependencyProperty ArrowHeightProperty =
			DependencyProperty.Register("ArrowHeight", typeof(double), typeof(ComboBox), new PropertyMetadata(15.0));
		
		public Brush ArrowBackground
		{
			get { return (Brush)GetValue(ArrowBackgroundProperty); }
			set { SetValue(ArrowBackgroundProperty, value); }
		}

		/// <summary>
		/// Registered without metadata, so this brush and the other state brushes below stay null
		/// until a style or a caller sets them.
		/// </summary>
		public static readonly DependencyProperty ArrowBackgroundProperty =
			DependencyProperty.Register("ArrowBackground", typeof(Brush), typeof(ComboBox));

		public Brush ArrowMouseOverBackground
		{
			get { return (Brush)GetValue(ArrowMouseOverBackgroundProperty); }
			set { SetValue(ArrowMouseOverBackgroundProperty, value); }
		}

		public static readonly DependencyProperty ArrowMouseOverBackgroundProperty =
			DependencyProperty.Register("ArrowMouseOverBackground", typeof(Brush), typeof(ComboBox));

		public Brush ArrowPressedBackground
		{
			get { return (Brush)GetValue(ArrowPressedBackgroundProperty); }
			set { SetValue(ArrowPressedBackgroundProperty, value); }
		}

		public static readonly DependencyProperty ArrowPressedBackgroundProperty =
			DependencyProperty.Register("ArrowPressedBackground", typeof(Brush), typeof(ComboBox));

		public Brush MouseOverForeground
		{
			get { return (Brush)GetValue(MouseOverForegroundProperty); }
			set { SetValue(MouseOverForegroundProperty, value); }
		}

		public static readonly DependencyProperty MouseOverForegroundProperty =
			DependencyProperty.Register("MouseOverForeground", typeof(Brush), typeof(ComboBox));

        public Brush PressedForeground
        {
            get { return (Brush)GetValue(PressedForegroundProperty); }
            set { SetValue(PressedForegroundProperty, value); }
        }

        public static readonly DependencyProperty PressedForegroundProperty =
            DependencyProperty.Register("PressedForeground", typeof(Brush), typeof(ComboBox));

        public Brush WarningForeground
        {
            get { return (Brush)GetValue(WarningForegroundProperty); }
            set { SetValue(WarningForegroundProperty, value); }
        }

        public static readonly DependencyProperty WarningForegroundProperty =
            DependencyProperty.Register("WarningForeground", typeof(Brush), typeof(ComboBox));

        public Brush MouseOverBackground
		{
			get { return (Brush)GetValue(MouseOverBackgroundProperty); }
			set { SetValue(MouseOverBackgroundProperty, value); }
		}

		public static readonly DependencyProperty MouseOverBackgroundProperty =
			DependencyProperty.Register("MouseOverBackground", typeof(Brush), typeof(ComboBox));

        public Brush PressedBackground
        {
            get { return (Brush)GetValue(PressedBackgroundProperty); }
            set { SetValue(PressedBackgroundProperty, value); }
        }

        public static readonly DependencyProperty PressedBackgroundProperty =
            DependencyProperty.Register("PressedBackground", typeof(Brush), typeof(ComboBox));

        public Brush WarningBackground
        {
            get { return (Brush)GetValue(WarningBackgroundProperty); }
            set { SetValue(WarningBackgroundProperty, value); }
        }

        public static readonly DependencyProperty WarningBackgroundProperty =
            DependencyProperty.Register("WarningBackground", typeof(Brush), typeof(ComboBox));
		#endregion

		/// <summary>
		/// InitializeComponent loads the markup from ComboBox.xaml into this instance. It must run
		/// before anything relies on elements or resources declared there.
		/// </summary>
		public ComboBox() : base()
		{
			this.InitializeComponent();
		}
	}
}
