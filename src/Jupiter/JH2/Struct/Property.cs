/*
 * Holds one parameter as a raw Int16 together with its range, its possible defaults, and a zoom
 * and offset that convert between raw and displayed values, where display = (raw - offset) / zoom.
 * Setting either Value or UIValue raises PropertyChanged for both names, so bindings to either
 * side stay in step. Neither setter clamps to minValue or maxValue. Those limits are used only to
 * report UIMinValue and UIMaxValue. SetDefaultIdx chooses which default Clear restores.
 */
using System;
using System.ComponentModel;

namespace Norremex.Jupiter.JH2.Struct
{
    public class Property : INotifyPropertyChanged
    {
        private PropertyChangedEventHandler propertyChanged;
        /// <summary>
        /// Explicit accessors over a private field, so the setters can test the delegate for null
        /// and invoke it directly.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { propertyChanged += value; }
            remove { propertyChanged -= value; }
        }

        private Int16 value;
        /// <summary>
        /// The first element is the initial value. SetDefaultIdx picks which element Clear
        /// restores.
        /// </summary>
        public readonly Int16[] defaultValue;
        private int defaultIdx;
        public readonly Int16 minValue, maxValue;
        public readonly double zoom;
        public readonly Int16 offset;

        /// <summary>
        /// Wraps the single default in a one-element array.
        /// </summary>
        public Property(Int16 minValue, Int16 maxValue, Int16 defaultValue, double zoom, Int16 offset)
            : this(minValue, maxValue, new Int16[] { defaultValue }, zoom, offset)
        {
        }

        public Property(Int16 minValue, Int16 maxValue, Int16[] defaultValue, double zoom, Int16 offset)
        {
            // The array must hold at least one element, because element 0 is read here.
            value = defaultValue[0];
            this.defaultValue = defaultValue;
            this.minValue = minValue;
            this.maxValue = maxValue;
            this.zoom = zoom;
            this.offset = offset;
        }

        public Int16 Value
        {
            get { return value; }
            set
            {
                this.value = value;

                if (propertyChanged != null)
                {
                    propertyChanged(this, new PropertyChangedEventArgs("Value"));
                    propertyChanged(this, new PropertyChangedEventArgs("UIValue"));
                }
            }
        }
        public double UIValue
        {
            get
            {
                // Example: with raw 250, offset 50 and zoom 10, the result is (250 - 50) / 10 =
                // 20.0.
                return (value - offset) / zoom;
            }
            set
            {
                // The inverse conversion. 20.0 * 10 + 50 gives 250. The cast truncates toward
                // zero, so 2.57 becomes 75.7 and then 75.
                this.value = (Int16)(value * zoom + offset);

                if (propertyChanged != null) 
                {
                    propertyChanged(this, new PropertyChangedEventArgs("Value"));
                    propertyChanged(this, new PropertyChangedEventArgs("UIValue"));
                }
            }
        }
        public double UIMaxValue
        {
            get
            {
                // A negative zoom reverses the order, so the other raw limit is chosen. Example:
                // with min -100, max 100, zoom -2 and offset 0, UIMaxValue is -100 / -2 = 50 and
                // UIMinValue is 100 / -2 = -50.
                return ((zoom >= 0 ? maxValue : minValue) - offset) / zoom;
            }
        }
        public double UIMinValue
        {
            get
            {
                return ((zoom >= 0 ? minValue : maxValue) - offset) / zoom;
            }
        }

        /// <summary>
        /// The index is not checked here. Clear fails if it lies outside defaultValue.
        /// </summary>
        public void SetDefaultIdx(int defaultIdx)
        {
            this.defaultIdx = defaultIdx;
        }

        public void Clear()
        {
            // Goes through the Value setter, so PropertyChanged fires for both Value and UIValue.
            Value = defaultValue[defaultIdx];
        }

        /// <summary>
        /// Compares only the raw values, not range, zoom or offset, and returns false for null.
        /// This is an overload, not an override of object.Equals.
        /// </summary>
        public bool Equals(Property p)
        {
            if (p == null) return false;
            return Value.Equals(p.Value);
        }
    }
}
