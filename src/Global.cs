/*
 * Holds application-wide state and helpers: the shared Informations and Config instances, backup
 * and restore of parameter blocks in a hash-checked byte format, and WPF binding helpers.
 * BackupDatas serializes the chosen parameter types and passes the bytes to Encode. RecoveryDatas
 * runs Decode, validates every block and writes values back only after all of them pass. The set*
 * helpers find a parameter or radio property from the control's Name, or Name plus a suffix such
 * as "Dir". They bind the control to its UIValue and copy the UI range onto the control.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Collections.Generic;
using System.Security.Cryptography;
using Norremex.Languages;
using Norremex.Jupiter.JH2.Struct;
using Norremex.Converters;
using Norremex.Controls;
using Norremex.Communication;
using Slider = Norremex.Controls.Slider;
using ListBox = Norremex.Controls.ListBox;
using ComboBox = Norremex.Controls.ComboBox;
using ToggleButton = Norremex.Controls.ToggleButton;

namespace Norremex
{
    class Global
    {
        public static Languages.CulturesHelper CulturesHelper = null;
        public static XmlDataProvider xmlDocument = null;
        /// <summary>
        /// This one instance is read and written by the backup, restore and binding methods.
        /// readonly fixes only the reference, not the contents.
        /// </summary>
        public static readonly Jupiter.JH2.Struct.Informations Informations = new Norremex.Jupiter.JH2.Struct.Informations();

#region "Fields"
        public static CommunicationProcess commProcess = null;
        
        public static readonly Jupiter.JH2.Struct.Configuration Config = new Norremex.Jupiter.JH2.Struct.Configuration();

        /// <summary>
        /// Values of the Governor_Mode parameter that have a governor page of their own.
        /// </summary>
        public enum GovernorMode
        {
            Nitro = 1,
            Electric = 3,
            NumberOfModes = 4
        }
#endregion

#region "Backup and Recovery"
        //編碼演算法: Data.count + Data + SHA-1(Data + 'F')
        private static byte[] Encode(byte[] Data)
        {
            // BitConverter writes the length in host byte order, and Decode reads it back the same
            // way. A 10-byte input yields 4 + 10 + 20 = 34 output bytes.
            byte[] DataLength = BitConverter.GetBytes(Data.Length);
            byte[] DataMerge = new byte[Data.Length + 1];
            Array.Copy(Data, 0, DataMerge, 0, Data.Length);
            DataMerge[DataMerge.Length - 1] = (byte)'F';   //1byte for filter
            SHA1 sha1 = new SHA1CryptoServiceProvider();
            byte[] code = sha1.ComputeHash(DataMerge);  //20 Byte = 160Bit
            byte[] output = new byte[DataLength.Length + Data.Length + code.Length];
            Array.Copy(DataLength, 0, output, 0, 4);    //4 byte
            Array.Copy(Data, 0, output, 4, Data.Length);    //muti byte
            Array.Copy(code, 0, output, Data.Length + 4, code.Length);  //20 bytes
            return output;
        }

        //解碼演算法
        private static byte[] Decode(byte[] EncryptedData)
        {
            // A buffer under 4 bytes cannot hold the length prefix, and null reports the format
            // failure.
            if (EncryptedData == null || EncryptedData.Length < 4)
                return null;
            int DataLength = BitConverter.ToInt32(EncryptedData, 0);
            // A negative length, or one running past the buffer, is rejected before any allocation
            // or copy.
            if (DataLength < 0 || DataLength > EncryptedData.Length - 4)
                return null;

            //Decode Data
            byte[] Data = new byte[DataLength];
            Array.Copy(EncryptedData, 4, Data, 0, DataLength);

            //Decode CodeA
            byte[] CodeA = new byte[EncryptedData.Length - DataLength - 4];
            Array.Copy(EncryptedData, Data.Length + 4, CodeA, 0, CodeA.Length);

            //Create CodeB for verify data
            byte[] DataVerify = new byte[Data.Length + 1];
            Array.Copy(Data, 0, DataVerify, 0, Data.Length);
            // Rebuilds the same data-plus-'F' input that Encode hashed, so an unchanged payload
            // reproduces the stored hash.
            DataVerify[DataVerify.Length - 1] = (byte)'F';
            SHA1 sha1 = new SHA1CryptoServiceProvider();
            byte[] CodeB = sha1.ComputeHash(DataVerify);    //20 Bytes = 160Bits


            //Compare between CodeA and CodeB
            if (CodeA.Length != CodeB.Length)
                return null;
            // Any mismatched byte returns null rather than partial data.
            for (int i = 0; i < CodeA.Length; i++)
            {
                if (CodeA[i] != CodeB[i])
                    return null;
            }
            return Data;
        }

        /// <summary>
        /// Backup the all data.(MUST BE RANGE IN PARAMTYPE)
        /// </summary>
        /// <param name="types">MUST BE RANGE IN PARAMTYPE</param>
        /// <returns>return all data if success, or return null if failed.</returns>
        public static byte[] BackupDatas(ParamType[] types)
        {
            byte[] res;
            List<byte> values = new List<byte>();

            //Analys SwInfo
            values.Add(Informations.DeviceID);
            values.Add((byte)Informations.SwVersion[0]);
            values.Add((byte)Informations.SwVersion[1]);

            //Analys others parameters
            foreach (ParamType pt in types)
            {
                // Each block is a type byte, a 4-byte byte count and the value bytes. The count
                // lets RecoveryDatas step from block to block.
                res = Converter.ShortArrayToByteArray(Informations.GetAllParamDataValue(pt));
                values.Add((byte)pt);
                values.AddRange(BitConverter.GetBytes(res.Length));
                values.AddRange(res);
            }
            return Global.Encode(values.ToArray());
        }

        /// <summary>
        /// Recovery all data (MUST BE RESTORED IN RANGE PARAMTYPE)
        /// </summary>
        /// <param name="types">MUST BE RESTORED IN RANGE PARAMTYPE</param>
        /// <param name="EncryptedData"></param>
        /// <returns></returns>
        public static FileRecoveryState RecoveryDatas(ParamType[] types, byte[] EncryptedData)
        {
            // Decode returns null for a short buffer, a bad length or a hash mismatch, and all of
            // these become FileFormatFailed. A decoded payload under three bytes makes the header
            // checks throw IndexOutOfRangeException.
            byte[] res = Global.Decode(EncryptedData);
            if (res == null)
                return FileRecoveryState.FileFormatFailed;
            if (res[0] != Informations.DeviceID)
                return FileRecoveryState.UnSupportedDevice;
            if (res[1] != (byte)Informations.SwVersion[0] || res[2] != (byte)Informations.SwVersion[1])
                return FileRecoveryState.UnSupportedVersion;
            // Blocks start right after the 3-byte header.
            int count = 3;
            Dictionary<ParamType, short[]> temp = new Dictionary<ParamType, short[]>();
            // Parsing runs while a type byte and a full 4-byte length remain. Fewer trailing bytes
            // end it without error.
            while (count + 4 < res.Length)
            {
                bool isUnknownType = true;
                // A type byte not listed in the types argument aborts the whole restore.
                foreach (ParamType pt in types)
                {
                    if (pt == (ParamType)res[count])
                        isUnknownType = false;
                }
                if (isUnknownType)
                    return FileRecoveryState.DataTypeFailed;
                ParamType blockType = (ParamType)res[count];
                int blockLength = BitConverter.ToInt32(res, count + 1);
                // Block data runs from count+5 to count+4+blockLength, and that last index must be
                // below res.Length. At count 3 with blockLength 8, the data fills indices 8 to 15,
                // so res needs at least 16 bytes.
                if (count + 4 + blockLength >= res.Length)
                    return FileRecoveryState.FileFormatFailed;
                byte[] datas = new byte[blockLength];
                Array.Copy(res, count + 5, datas, 0, blockLength);
                short[] values = Converter.ByteArrayToShortArray(datas);
                // The decoded value count must equal ParamLength for the type, so a file with more
                // or fewer parameters is refused.
                if (values.Length != Informations.ParamLength[(int)blockType])
                    return FileRecoveryState.FileFormatFailed;
                // Dictionary.Add throws ArgumentException if one type appears twice in a file.
                temp.Add(blockType, values);
                // Skips the type byte, the 4 length bytes and the data to reach the next block
                // header.
                count = count + blockLength + 5;
            }
            // Values are written only after every block has passed, so any early return leaves
            // Informations unchanged.
            foreach (KeyValuePair<ParamType, short[]> kvp in temp)
            {
                Global.Informations.SetAllParamDataValue(kvp.Key, kvp.Value);
            }
            return FileRecoveryState.RecoverySuccess;
        }
#endregion

#region "Bindings"

        private class AbsoluteConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                // Only boxed double, float, int and short are handled, and anything else, null
                // included, gives null. Math.Abs throws OverflowException for int.MinValue and
                // short.MinValue.
                if (value is double)
                    return Math.Abs((double)value);
                else if (value is float)
                    return Math.Abs((float)value);
                else if (value is int)
                    return Math.Abs((int)value);
                else if (value is short)
                    return Math.Abs((short)value);
                else
                    return null;
            }
            public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                // Returns the value unchanged, so the sign dropped by Convert is not restored.
                return value;
            }
        }
        
        private class SelectionReverseConverter : IMultiValueConverter
        {
            double flag = 1;
            public SelectionReverseConverter(double flag)
            {
                this.flag = flag;
            }
            public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                // The casts need boxed doubles, or they throw InvalidCastException. Take flag -1
                // for the start and 1 for the end, with bounds -50 and 50. Sign 1 gives start
                // value1 = -50 and end value2 = 50. Sign -1 scales the bounds to 50 and -50, and
                // now start returns value2 = -50 while end returns value1 = 50.
                double sign =(double) values[0];
                double value1 = (double)values[1] * sign;
                double value2 = (double)values[2] * sign;
                if (flag * sign < 0)
                    return value1;
                return value2;
            }
            public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
            {
                // Returns three zeros; the helpers here bind this converter only OneWay.
                return new object[] { 0d, 0d, 0d };
            }
        }

        /// <summary>
        /// The shorter overloads forward to the six-argument one, using BindingMode.Default and no
        /// converter where these are omitted.
        /// </summary>
        public static void setBinding(FrameworkElement element, DependencyProperty dp, object source, string path)
        {
            setBinding(element, dp, source, path, BindingMode.Default, null);
        }
        public static void setBinding(FrameworkElement element, DependencyProperty dp, object source, string path, IValueConverter converter)
        {
            setBinding(element, dp, source, path, BindingMode.Default, converter);
        }
        public static void setBinding(FrameworkElement element, DependencyProperty dp, object source, string path, BindingMode mode)
        {
            setBinding(element, dp, source, path, mode, null);
        }
        public static void setBinding(FrameworkElement element, DependencyProperty dp, object source, string path, BindingMode mode, IValueConverter converter)
        {
            Binding bind = new Binding(path) { Source = source, Mode = mode, Converter = converter };
            element.SetBinding(dp, bind);
        }
        /// <summary>
        /// The bindings reach the converter's values array in the order of this array.
        /// </summary>
        public static void setMultiBinding(FrameworkElement element, DependencyProperty dp, Binding[] binding, BindingMode mode, IMultiValueConverter converter)
        {
            MultiBinding multi = new MultiBinding() { Mode = mode, Converter = converter };
            for (int i = 0; i < binding.Length; i++)
                multi.Bindings.Add(binding[i]);
            element.SetBinding(dp, multi);
        }

        public static void setRadioSlider(Slider slider)
        {
            // The slider's Name must be a Radio member, or Enum.Parse throws ArgumentException.
            // Both properties follow the radio one-way, so dragging does not change it.
            RadioProperty rp = Global.Informations.GetRadioProperty((Radio)Enum.Parse(typeof(Radio), slider.Name));
            setBinding(slider, Slider.ValueProperty, rp, "UIValue", BindingMode.OneWay);
            setBinding(slider, Slider.UIValueProperty, rp, "UIValue", BindingMode.OneWay);
            slider.Minimum = rp.UIMinValue;
            slider.Maximum = rp.UIMaxValue;
            slider.BottomLeftText = (rp.UIMinValue.ToString() + slider.BehindUIValueText);
            slider.BottomRightText = (rp.UIMaxValue.ToString() + slider.BehindUIValueText);
        }

        public static void setRadioCalibrateSlider(SliderShow slider)
        {
            // Relies on naming: Name must be a Radio member, and Name+"Dir" a ParamTypeMap key and
            // Param member. Name+"Minimum" and Name+"Maximum" must be RadioCalibrate members. Any
            // missing entry throws.
            ParamType pt = Informations.ParamTypeMap[slider.Name + "Dir"];
            Param param = (Param)Enum.Parse(typeof(Param), slider.Name + "Dir");
            Property dir_p = Informations.GetParamDataProperty(pt, param);
            RadioProperty rp = Global.Informations.GetRadioProperty((Radio)Enum.Parse(typeof(Radio), slider.Name));
            RadioProperty valueMin = Global.Informations.GetCalibrateValueProperty((RadioCalibrate)Enum.Parse(typeof(RadioCalibrate), slider.Name + "Minimum"));
            RadioProperty valueMax = Global.Informations.GetCalibrateValueProperty((RadioCalibrate)Enum.Parse(typeof(RadioCalibrate), slider.Name + "Maximum"));
            setBinding(slider, Slider.ValueProperty, rp, "UIValue", BindingMode.OneWay);
            setBinding(slider, Slider.UIValueProperty, rp, "UIValue", BindingMode.OneWay);
            Binding[] bindings = new Binding[] { new Binding("UIValue") { Source = dir_p },
                new Binding("UIValue") { Source = valueMin },
                new Binding("UIValue") { Source = valueMax }};
            // The same direction, minimum and maximum bindings feed both edges. With a positive
            // zoom, the opposite flags make the converter return the lower scaled bound for the
            // start and the upper one for the end.
            setMultiBinding(slider, System.Windows.Controls.Slider.SelectionStartProperty, bindings, BindingMode.OneWay, new SelectionReverseConverter(rp.zoom * -1));
            setMultiBinding(slider, System.Windows.Controls.Slider.SelectionEndProperty, bindings, BindingMode.OneWay, new SelectionReverseConverter(rp.zoom));
            slider.Minimum = rp.UIMinValue;
            slider.Maximum = rp.UIMaxValue;
        }
        public static void setRadioSlider(SliderShow slider, APSetup p)
        {
            // The radio is picked once, through RadioMapping, from the parameter's current value.
            // A later change of that parameter does not rebind the slider.
            short value = Global.Informations.GetParamDataProperty(p).Value;
            RadioProperty rp = Global.Informations.GetRadioProperty(Informations.RadioMapping[value]);
            BindingBase bind;
            // With a direction, both slider properties come from MULConverter over the radio
            // UIValue and the Name+"Dir" parameter UIValue. Without one, they come straight from
            // the radio.
            if (slider.HasDirection)
            {
                ParamType pt = Informations.ParamTypeMap[slider.Name + "Dir"];
                Param param = (Param)Enum.Parse(typeof(Param), slider.Name + "Dir");
                Property dir_p = Global.Informations.GetParamDataProperty(pt, param);
                MultiBinding data = new MultiBinding() { Converter = new MULConverter(), Mode = BindingMode.OneWay };
                data.Bindings.Add(new Binding("UIValue") { Source = rp, Mode= BindingMode.OneWay });
                data.Bindings.Add(new Binding("UIValue") { Source = dir_p, Mode= BindingMode.OneWay });
                bind =  data;
            }
            else
            {
                bind = new Binding("UIValue") { Source = rp, Mode = BindingMode.OneWay };
            }
            slider.SetBinding(Slider.ValueProperty, bind);
            slider.SetBinding(Slider.UIValueProperty, bind);
            slider.Minimum = rp.UIMinValue;
            slider.Maximum = rp.UIMaxValue;
        }

        public static void setRadioFlagLabel(FlagLabel flagLabel)
        {
            //Set RateLimit.
            ParamType pt = Informations.ParamTypeMap[flagLabel.Source+ "Channel"];
            // The radio is chosen once from the current value of Source+"Channel". Source+"Dir"
            // must also exist in ParamTypeMap and Param.
            Param param = (Param)Enum.Parse(typeof(Param), flagLabel.Source + "Channel");
            Radio r = Informations.RadioMapping[ Informations.GetParamDataValue(pt, param)];
            RadioProperty rp = Global.Informations.GetRadioProperty(r);
            pt = Informations.ParamTypeMap[flagLabel.Source + "Dir"];
            param = (Param)Enum.Parse(typeof(Param), flagLabel.Source + "Dir");
            Property dir_p = Global.Informations.GetParamDataProperty(pt, param);
            MultiBinding data = new MultiBinding() { Converter = new MULConverter(), Mode = BindingMode.OneWay };
            data.Bindings.Add(new Binding("UIValue") { Source = rp, Mode = BindingMode.OneWay });
            data.Bindings.Add(new Binding("UIValue") { Source = dir_p, Mode = BindingMode.OneWay });
            flagLabel.SetBinding(FlagLabel.ValueProperty, data);
        }

        /// <summary>
        /// MustBe UIValue!!
        /// </summary>
        /// <param name="flagLabel"></param>
        /// <param name="param"></param>
        /// <param name="value"></param>
        public static void setRadioFlagLabelVisibility(FlagLabel flagLabel, APSetup param, double value)
        {
            Property p = Global.Informations.GetParamDataProperty(param);
            // EqualConverter is given the comparison value and the Visible/Collapsed pair for the
            // parameter's UIValue.
            setBinding(flagLabel, UIElement.VisibilityProperty, p, "UIValue", BindingMode.OneWay, new EqualConverter(value, Visibility.Visible, Visibility.Collapsed));
        }

        public static void setRadioFlagLabel(FlagLabel flagLabel, APSetup p)
        {
            double value = Global.Informations.GetParamDataProperty(p).UIValue;
            // UIValue is cast to int before indexing RadioMapping, so any fractional part is
            // dropped, and the radio stays fixed after this call.
            RadioProperty rp = Global.Informations.GetRadioProperty(Informations.RadioMapping[(int)value]);
            setBinding(flagLabel, FlagLabel.ValueProperty, rp, "UIValue", BindingMode.OneWay);
        }

        public static void setParamSlider(Slider slider)
        {
            ParamType pt = Informations.ParamTypeMap[slider.Name];
            Property p = Global.Informations.GetParamDataProperty(pt, (Param)Enum.Parse(typeof(Param), slider.Name));
            // Value is TwoWay, so moving the slider writes back to the parameter, while UIValue
            // only follows it.
            setBinding(slider, Slider.ValueProperty, p, "UIValue", BindingMode.TwoWay);
            setBinding(slider, Slider.UIValueProperty, p, "UIValue", BindingMode.OneWay);
            slider.Minimum = p.UIMinValue;
            slider.Maximum = p.UIMaxValue;
            // SliderModifyV shows the maximum in TopLeftText instead of BottomRightText.
            if (slider is SliderModifyV)
            {
                slider.BottomLeftText = p.UIMinValue.ToString() +slider.BehindUIValueText;
                slider.TopLeftText = p.UIMaxValue.ToString() + slider.BehindUIValueText;
            }
            else
            {
                slider.BottomLeftText = p.UIMinValue.ToString() + slider.BehindUIValueText;
                slider.BottomRightText = p.UIMaxValue.ToString() + slider.BehindUIValueText;
            }
        }

        public static void setParamListBox(ListBox listBox)
        {
            ParamType pt = Informations.ParamTypeMap[listBox.Name];
            Property p = Global.Informations.GetParamDataProperty(pt, (Param)Enum.Parse(typeof(Param), listBox.Name));
            // Uses the same Name-based lookup as setParamSlider, with SelectedValue in its default
            // binding mode.
            setBinding(listBox, Selector.SelectedValueProperty, p, "UIValue");
        }

        public static void setParamComboBox(ComboBox comboBox)
        {
            ParamType pt = Informations.ParamTypeMap[comboBox.Name];
            Property p = Global.Informations.GetParamDataProperty(pt, (Param)Enum.Parse(typeof(Param), comboBox.Name));
            setBinding(comboBox, Selector.SelectedValueProperty, p, "UIValue");
        }

        public static void setParamCheckBox(ToggleButton toggleButton)
        {
            ParamType pt = Informations.ParamTypeMap[toggleButton.Name];
            Property p = Global.Informations.GetParamDataProperty(pt, (Param)Enum.Parse(typeof(Param), toggleButton.Name));
            // The binding is TwoWay through DirToBoolConverter, so toggling writes back to the
            // parameter.
            setBinding(toggleButton, ToggleButton.IsCheckedProperty, p, "UIValue", BindingMode.TwoWay, new DirToBoolConverter());
        }

        public static void setParamNumericBox(NumericBox numericBox)
        {
            ParamType pt = Informations.ParamTypeMap[numericBox.Name];
            Property p = Global.Informations.GetParamDataProperty(pt, (Param)Enum.Parse(typeof(Param), numericBox.Name));
            setBinding(numericBox, NumericBox.ValueProperty, p, "UIValue");
            numericBox.Minimum = (decimal)p.UIMinValue;
            numericBox.Maximum = (decimal)p.UIMaxValue;
        }
#endregion
    }
}
