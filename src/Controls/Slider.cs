/*
 * Extends the WPF slider with styling dependency properties and two routed events that tell values
 * the user sets apart from values set in code. User gestures are tracked through the OnDrag flag.
 * A thumb drag start or a repeat-button mouse capture sets it, and each Value change while it is
 * set raises RT_UserValueChanged. Drag completion or lost capture clears it and raises
 * UserValueChanged once. The constructor binds UIValue to Value and subscribes to ValueChanged, so
 * mirroring and realtime reporting work from construction on. Either routed event fires only if
 * the protected handlers are attached to a thumb's drag events and to repeat buttons' capture
 * events.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Norremex.Controls
{
    /// <summary>
    /// Named Slider like its base, so inside this namespace the short name means this class and the
    /// base has to be spelled out in full.
    /// </summary>
    public class Slider : System.Windows.Controls.Slider
    {
        // Usual & Realtime
        public static readonly RoutedEvent UserValueChangedEvent = EventManager.RegisterRoutedEvent("UserValueChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Slider));
        /// <summary>
        /// Both events bubble with plain RoutedEventArgs that carry no value, so a handler has to
        /// read Value itself. UserValueChanged fires once per finished gesture, and
        /// RT_UserValueChanged fires on each value step during one.
        /// </summary>
        public static readonly RoutedEvent RT_UserValueChangedEvent = EventManager.RegisterRoutedEvent("RT_UserValueChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Slider));
        /// <summary>
        /// True only between the start and the end of a user gesture, and false at construction.
        /// ValueChanged_ThumbDragDelta checks it, so changes made while it is false raise no
        /// realtime event.
        /// </summary>
        protected bool OnDrag = false;


        // Dependency Properties
        public static readonly DependencyProperty IsEnabledProperty = UIElement.IsEnabledProperty;

        public static readonly DependencyProperty ValueBrushProperty =
            DependencyProperty.Register("ValueBrush", typeof(Brush), typeof(Slider));

        public static readonly DependencyProperty TextBrushProperty =
            DependencyProperty.Register("TextBrush", typeof(Brush), typeof(Slider));

        /// <summary>
        /// This class only stores ShowValue; its default is the string "None".
        /// </summary>
        public static readonly DependencyProperty ShowValueProperty =
            DependencyProperty.Register("ShowValue", typeof(String), typeof(Slider), new PropertyMetadata("None"));

        // Behind UI Display
        public static readonly DependencyProperty UIValueProperty =
            DependencyProperty.Register("UIValue", typeof(double), typeof(Slider));

        public static readonly DependencyProperty BehindUIValueTextProperty =
            DependencyProperty.Register("BehindUIValueText", typeof(String), typeof(Slider), new PropertyMetadata(""));

        public static readonly DependencyProperty TopLeftTextProperty =
            DependencyProperty.Register("TopLeftText", typeof(String), typeof(Slider), new PropertyMetadata(""));

        public static readonly DependencyProperty TopRightTextProperty =
            DependencyProperty.Register("TopRightText", typeof(String), typeof(Slider), new PropertyMetadata(""));

        public static readonly DependencyProperty BottomLeftTextProperty =
            DependencyProperty.Register("BottomLeftText", typeof(String), typeof(Slider), new PropertyMetadata(""));

        public static readonly DependencyProperty BottomRightTextProperty =
            DependencyProperty.Register("BottomRightText", typeof(String), typeof(Slider), new PropertyMetadata(""));

        /// <summary>
        /// This class stores the tick settings without reading them. Both frequencies default to
        /// -1.0, and the lengths default to 4 for small ticks and 8 for large ticks.
        /// </summary>
        public static readonly DependencyProperty SmallTickFrequencyProperty =
            DependencyProperty.Register("SmallTickFrequency", typeof(Double), typeof(Slider), new PropertyMetadata(-1.0));

        public static readonly DependencyProperty LargeTickFrequencyProperty =
            DependencyProperty.Register("LargeTickFrequency", typeof(Double), typeof(Slider), new PropertyMetadata(-1.0));

        public static readonly DependencyProperty SmallTickLengthProperty =
            DependencyProperty.Register("SmallTickLength", typeof(Int32), typeof(Slider), new PropertyMetadata(4));

        public static readonly DependencyProperty LargeTickLengthProperty =
            DependencyProperty.Register("LargeTickLength", typeof(Int32), typeof(Slider), new PropertyMetadata(8));

        public static readonly DependencyProperty DecreaseBackgroundProperty =
            DependencyProperty.Register("DecreaseBackground", typeof(Brush), typeof(Slider));

        public static readonly DependencyProperty IncreaseBackgroundProperty =
            DependencyProperty.Register("IncreaseBackground", typeof(Brush), typeof(Slider));

        public static readonly DependencyProperty TrackThumbProperty =
            DependencyProperty.Register("TrackThumb", typeof(System.Windows.Controls.Image), typeof(Slider));

        /// <summary>
        /// The track brushes default to the shared frozen Brushes.Silver and Brushes.Gray instances
        /// until a value is set.
        /// </summary>
        public static readonly DependencyProperty TrackForegroundProperty =
           DependencyProperty.Register("TrackForeground", typeof(Brush), typeof(Slider), new PropertyMetadata(Brushes.Silver));

        public static readonly DependencyProperty TrackBackgroundProperty =
            DependencyProperty.Register("TrackBackground", typeof(Brush), typeof(Slider), new PropertyMetadata(Brushes.Gray));

        public static readonly DependencyProperty FlagPercentProperty =
            DependencyProperty.Register("FlagPercent", typeof(Double), typeof(Slider), new PropertyMetadata(-1.0));

        /// <summary>
        /// DisabledOpacity defaults to 1.0, which is full opacity.
        /// </summary>
        public static readonly DependencyProperty DisabledOpacityProperty =
            DependencyProperty.Register("DisabledOpacity", typeof(Double), typeof(Slider), new PropertyMetadata(1.0));

        public static readonly DependencyProperty ShowButtonProperty =
            DependencyProperty.Register("ShowButton", typeof(Boolean), typeof(Slider), new PropertyMetadata(true));

        /// <summary>
        /// DecimalPlaces defaults to 0 and is an int, which is the type DecimalToStringConverter
        /// requires as its second value. With 0 places that converter shows 12.6 as "13".
        /// </summary>
        public static readonly DependencyProperty DecimalPlacesProperty =
            DependencyProperty.Register("DecimalPlaces", typeof(int), typeof(Slider), new PropertyMetadata(0));

        // Constructor
        public Slider()
        {
            // UIValue follows Value through a binding whose source is this control. No mode is
            // given, so the binding takes UIValue's default mode, which is one way for a plainly
            // registered property; a Value of 42.5 then reads as a UIValue of 42.5.
            this.SetBinding(UIValueProperty, new System.Windows.Data.Binding("Value") { Source = this });
            // Subscribing in the constructor means every instance, including subclasses such as
            // SliderModify, reports realtime changes as soon as OnDrag is set.
            this.ValueChanged += ValueChanged_ThumbDragDelta;
        }


        #region  Properties and Properties' event
        // 元件是否啟用之屬性
        public bool IsEnabled
        {
            // This property hides UIElement.IsEnabled but keeps its value, so markup, code and
            // the base type all set and read the one enable state.
            get { return (bool)GetValue(IsEnabledProperty); }
            set { SetValue(IsEnabledProperty, value); }
        }

        //滑竿值填滿顏色
        public Brush ValueBrush
        {
            get { return (Brush)GetValue(ValueBrushProperty); }
            set { SetValue(ValueBrushProperty, value); }
        }

        //滑竿值數字的顏色
        public Brush TextBrush
        {
            get { return (Brush)GetValue(TextBrushProperty); }
            set { SetValue(TextBrushProperty, value); }
        }

        // 滑竿上方要顯示哪種數字
        public String ShowValue
        {
            get { return (String)GetValue(ShowValueProperty); }
            set { SetValue(ShowValueProperty, value); }
        }

        // Behind UI
        public Double UIValue
        {
            get { return (double)GetValue(UIValueProperty); }
            set { SetValue(UIValueProperty, value); }
        }

        // 滑竿數值後方需要附加的字
        public String BehindUIValueText
        {
            get { return (String)GetValue(BehindUIValueTextProperty); }
            set { SetValue(BehindUIValueTextProperty, value); }
        }

        // 滑竿左上方文字顯示
        public String TopLeftText
        {
            get { return (String)GetValue(TopLeftTextProperty); }
            set { SetValue(TopLeftTextProperty, value); }
        }

        // 滑竿右上方文字顯示
        public String TopRightText
        {
            get { return (String)GetValue(TopRightTextProperty); }
            set { SetValue(TopRightTextProperty, value); }
        }

        // 滑竿左下方文字顯示
        public String BottomLeftText
        {
            get { return (String)GetValue(BottomLeftTextProperty); }
            set { SetValue(BottomLeftTextProperty, value); }
        }

        // 滑竿右下方文字顯示
        public String BottomRightText
        {
            get { return (String)GetValue(BottomRightTextProperty); }
            set { SetValue(BottomRightTextProperty, value); }
        }
        // 小刻度的間距
        public Double SmallTickFrequency
        {
            get { return (Double)GetValue(SmallTickFrequencyProperty); }
            set { SetValue(SmallTickFrequencyProperty, value); }
        }

        // 大刻度的間距
        public Double LargeTickFrequency
        {
            get { return (Double)GetValue(LargeTickFrequencyProperty); }
            set { SetValue(LargeTickFrequencyProperty, value); }
        }

        // 小刻度的長度
        public int SmallTickLength
        {
            get { return (int)GetValue(SmallTickLengthProperty); }
            set { SetValue(SmallTickLengthProperty, value); }
        }

        // 大刻度的長度
        public int LargeTickLength
        {
            get { return (int)GetValue(LargeTickLengthProperty); }
            set { SetValue(LargeTickLengthProperty, value); }
        }

        // DecreaseRepeatButton 的顏色
        public Brush DecreaseBackground
        {
            get { return (Brush)GetValue(DecreaseBackgroundProperty); }
            set { SetValue(DecreaseBackgroundProperty, value); }
        }

        // IncreaseRepeatButton 的顏色
        public Brush IncreaseBackground
        {
            get { return (Brush)GetValue(IncreaseBackgroundProperty); }
            set { SetValue(IncreaseBackgroundProperty, value); }
        }

        // 拉桿的圖形
        public System.Windows.Controls.Image TrackThumb
        {
            get { return (System.Windows.Controls.Image)GetValue(TrackThumbProperty); }
            set { SetValue(TrackThumbProperty, value); }
        }

        // 控制拉桿上方把手顏色
        public Brush TrackForeground
        {
            get { return (Brush)GetValue(TrackForegroundProperty); }
            set { SetValue(TrackForegroundProperty, value); }
        }

        // 控制拉桿下方把手顏色
        public Brush TrackBackground
        {
            get { return (Brush)GetValue(TrackBackgroundProperty); }
            set { SetValue(TrackBackgroundProperty, value); }
        }

        // 控制拉桿上的標記位置
        public Double FlagPercent
        {
            get { return (Double)GetValue(FlagPercentProperty); }
            set { SetValue(FlagPercentProperty, value); }
        }

        // 設定滑桿禁用時的畫面
        public Double DisabledOpacity
        {
            get { return (Double)GetValue(DisabledOpacityProperty); }
            set { SetValue(DisabledOpacityProperty, value); }
        }

        // 設定微調按鈕顯示與否
        public bool ShowButton
        {
            get { return (bool)GetValue(ShowButtonProperty); }
            set { SetValue( ShowButtonProperty, value); }
        }

        // 數值顯示的小數位數
        public int DecimalPlaces
        {
            get { return (int)GetValue(DecimalPlacesProperty); }
            set { SetValue(DecimalPlacesProperty, value); }
        }

        /* UserValueChanged */

        public event RoutedEventHandler UserValueChanged
        {
            add { AddHandler(UserValueChangedEvent, value); }
            remove { RemoveHandler(UserValueChangedEvent, value); }
        }

        /// <summary>
        /// The event starts at this control and bubbles up the element tree, so one ancestor can
        /// handle it for several sliders.
        /// </summary>
        void RaiseUserValueChangedEvent()
        {
            RoutedEventArgs newEventArgs = new RoutedEventArgs(Slider.UserValueChangedEvent);
            RaiseEvent(newEventArgs);
        }

        /// <summary>
        /// Ends a thumb drag. OnDrag is cleared before raising, so a handler that changes Value in
        /// response does not trigger a realtime event.
        /// </summary>
        protected void Thumb_DragCompleted(object sender, System.Windows.Controls.Primitives.DragCompletedEventArgs e)
        {
            OnDrag = false;

            RaiseUserValueChangedEvent();
        }

        /// <summary>
        /// Releasing a repeat button counts like the end of a drag. For example, holding the button
        /// through three steps gives three realtime events and then this single UserValueChanged.
        /// </summary>
        protected void RepeatButton_LostMouseCapture(object sender, System.Windows.Input.MouseEventArgs e)
        {
            OnDrag = false;

            RaiseUserValueChangedEvent();
        }


        /* Realtime */

        public event RoutedEventHandler RT_UserValueChanged
        {
            add { AddHandler(RT_UserValueChangedEvent, value); }
            remove { RemoveHandler(RT_UserValueChangedEvent, value); }
        }

        /// <summary>
        /// Raised once per Value change during a gesture, bubbling like UserValueChanged.
        /// </summary>
        void RaiseRT_UserValueChangedEvent()
        {
            RoutedEventArgs newEventArgs = new RoutedEventArgs(Slider.RT_UserValueChangedEvent);
            RaiseEvent(newEventArgs);
        }

        /// <summary>
        /// Starting a gesture only sets the flag and raises nothing. The first realtime event comes
        /// with the first Value change after this.
        /// </summary>
        protected void Thumb_DragStarted(object sender, System.Windows.Controls.Primitives.DragStartedEventArgs e)
        {
            OnDrag = true;
        }

        protected void RepeatButton_GotMouseCapture(object sender, System.Windows.Input.MouseEventArgs e)
        {
            OnDrag = true;
        }

        /// <summary>
        /// Runs for every Value change, whether it comes from code, a binding, the keyboard or the
        /// mouse, but reports only those made while OnDrag is set. For example, a drag from 10 to
        /// 13 in steps of 1 raises RT_UserValueChanged three times, and DragCompleted then raises
        /// UserValueChanged once.
        /// </summary>
        protected void ValueChanged_ThumbDragDelta(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (OnDrag)
            {
                RaiseRT_UserValueChangedEvent();
            }
        }
        #endregion
    }

}
