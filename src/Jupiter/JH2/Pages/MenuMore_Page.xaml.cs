/*
 * This is the code-behind for a settings page. The constructor registers parameter controls with
 * Global's helpers and binds their enabled state, tip visibility and version panels to
 * Global.Informations and Global.Config. Click handlers start gyro calibration, reset the
 * Bluetooth password, load and save parameter files, and restore factory defaults. Every
 * user-facing text comes from the language document in Global.xmlDocument, and results are shown
 * through Additional_Page.ShowMessage. Any action that talks to the device is gated on
 * Global.commProcess being non-null and Global.Config.OnConnected being true.
 */
using Norremex.Jupiter.JH2.Struct;
using Microsoft.Win32;
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Norremex.Communication;
using Norremex.Converters;
using Norremex.Controls;

namespace Norremex.Jupiter.JH2.Pages
{
    /// <summary>
    /// MenuMore_Page.xaml 的互動邏輯
    /// </summary>
    public partial class MenuMore_Page : INFPage
    {
        public MenuMore_Page()
        {
            InitializeComponent();

            Global.setParamListBox(AutoGyroCalibration);

            Global.setParamListBox(HeightLimitEnable);
            Global.setParamNumericBox(HeightLimit);
            Global.setParamListBox(GeoFenceEnable);
            Global.setParamNumericBox(GeoFenceDistance);

            // Per EqualConverter(0.0, true, false), the manual calibration button is enabled only
            // while AutoGyroCalibration's SelectedValue equals 0.0.
            Global.setBinding(btnGyroCalibrationStart, IsEnabledProperty, AutoGyroCalibration, "SelectedValue", BindingMode.OneWay, new EqualConverter(0.0, true, false));

            // Height limit and geofence distance are editable only when their enable list holds
            // 1.0. Each tip is visible only while its numeric box has keyboard focus.
            Global.setBinding(HeightLimit, IsEnabledProperty, HeightLimitEnable, "SelectedValue", BindingMode.OneWay, new EqualConverter(1.0, true, false));
            Global.setBinding(HeightLimit_Tip, VisibilityProperty, HeightLimit, "IsFocused", BindingMode.OneWay, new EqualConverter(true, Visibility.Visible, Visibility.Hidden));
            Global.setBinding(GeoFenceDistance, IsEnabledProperty, GeoFenceEnable, "SelectedValue", BindingMode.OneWay, new EqualConverter(1.0, true, false));
            Global.setBinding(GeoFenceDistance_Tip, VisibilityProperty, GeoFenceDistance, "IsFocused", BindingMode.OneWay, new EqualConverter(true, Visibility.Visible, Visibility.Hidden));

            Global.setParamComboBox(UARTBaudrate);
            Global.setParamComboBox(CameraTriggerMode);
            Global.setParamNumericBox(CameraTriggerTime);
            Global.setParamNumericBox(CameraIdleTime);
            Global.setParamNumericBox(CameraTriggerPWM);
            Global.setParamNumericBox(CameraIdlePWM);

            // Software and firmware versions pass through ToVersionConverter("", 3). The firmware
            // and serial number panels use Hidden rather than Collapsed while disconnected, so
            // they keep their layout space.
            Global.setBinding(SwVersion, TextBlock.TextProperty, Global.Informations, "SwVersion", BindingMode.OneWay,
                new ToVersionConverter("", 3));
            Global.setBinding(FwVersion, TextBlock.TextProperty, Global.Informations, "FwVersion", BindingMode.OneWay,
                new ToVersionConverter("", 3));
            Global.setBinding(FwVersionPanel, VisibilityProperty, Global.Config, "OnConnected", BindingMode.OneWay,
                new EqualConverter(true, Visibility.Visible, Visibility.Hidden));
            Global.setBinding(SerialNumber, System.Windows.Controls.TextBox.TextProperty, Global.Informations, "SerialNumber", BindingMode.OneWay,
                new ToSNConverter());
            Global.setBinding(SerialNumberPanel, VisibilityProperty, Global.Config, "OnConnected", BindingMode.OneWay,
                new EqualConverter(true, Visibility.Visible, Visibility.Hidden));

            //HW-Lock : Factory Level Lock
            if (Global.Config.Locked)
            {
                // These bindings apply only when Config.Locked is set. In that case the six lock
                // panels are enabled only while a device is connected; otherwise they keep
                // whatever IsEnabled they already have.
                Global.setBinding(LockPanel1, IsEnabledProperty, Global.Config, "OnConnected", BindingMode.OneWay);
                Global.setBinding(LockPanel2, IsEnabledProperty, Global.Config, "OnConnected", BindingMode.OneWay);
                Global.setBinding(LockPanel3, IsEnabledProperty, Global.Config, "OnConnected", BindingMode.OneWay);
                Global.setBinding(LockPanel4, IsEnabledProperty, Global.Config, "OnConnected", BindingMode.OneWay);
                Global.setBinding(LockPanel5, IsEnabledProperty, Global.Config, "OnConnected", BindingMode.OneWay);
                Global.setBinding(LockPanel6, IsEnabledProperty, Global.Config, "OnConnected", BindingMode.OneWay);
            }
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            Log.ToConsole(LogMsgType.Incoming, "MenuMore_Page Loaded");
            Global.Informations.Page = 0;
            // The last item of MenuMore is selected on every load, so that entry is the one shown
            // each time the page appears.
            MenuMore.SelectedIndex = MenuMore.Items.Count - 1;
        }

        //GyroCalibration
        private void GyroCalibrationButton_Click(object sender, RoutedEventArgs e)
        {
            // Without a comm process or a live connection the click does nothing, and no
            // confirmation is shown.
            if (Global.commProcess == null || !Global.Config.OnConnected)
            {
                return;
            }
            string msg = Global.xmlDocument.Document.SelectSingleNode("/Lang/More/GyroCalibration/Manual/Confirm/Message").InnerText;
            MessageBoxResult dr = MessageBox.Show(msg, "", MessageBoxButton.OKCancel, MessageBoxImage.Information);
            if (dr == MessageBoxResult.Cancel)
            {
                return;
            }
            // The calibration command is sent only after the user presses OK. Closing the box
            // returns Cancel and stops here.
            Global.commProcess.SendGyroCalibrate(Calibrate.Start);
        }

        //Reset BT Password
        private void BluetoothTabItem_Loaded(object sender, RoutedEventArgs e)
        {
            // Each time the Bluetooth tab loads, both password boxes are cleared and the error
            // text is hidden.
            BluetoothInit();
        }
        private void btnSetBTPW_Create_Click(object sender, RoutedEventArgs e)
        {
            string key = pwEnterNew.Password;
            int value;

            // The password must be exactly four characters, match the confirmation box and parse
            // as an int. For example, "0123" passes and is sent as 123. "12a4" or two different
            // entries show txtEnterFailed and leave the typed text in place.
            if (key.Length != 4 || //長度錯誤或是沒輸入
                !key.Equals(pwConfirm.Password) || //兩次密碼不同
                !int.TryParse(key, out value)) //傳入非數字
            {
                txtEnterFailed.Visibility = Visibility.Visible;
                return;
            }
            string msg = "";
            string btn = "";
            // With no link to the device, the failure message is shown.
            if (Global.commProcess != null && Global.commProcess.SetPassword(value) == true)
            {
                msg = Global.xmlDocument.Document.SelectSingleNode("/Lang/More/ResetBTPW/Successed/Message").InnerText;
                btn = Global.xmlDocument.Document.SelectSingleNode("/Lang/More/ResetBTPW/Successed/Button").InnerText;
            }
            else
            {
                msg = Global.xmlDocument.Document.SelectSingleNode("/Lang/More/ResetBTPW/Failed/Message").InnerText;
                btn = Global.xmlDocument.Document.SelectSingleNode("/Lang/More/ResetBTPW/Failed/Button").InnerText;
            }
            Additional_Page.ShowMessage(msg, "", btn);
            // After success or failure, the boxes are cleared so the next attempt starts empty.
            BluetoothInit();
            return;
        }
        void BluetoothInit()
        {
            pwEnterNew.Password = "";
            pwConfirm.Password = "";
            txtEnterFailed.Visibility = Visibility.Collapsed;
        }

        //File
        private void LoadParamFileButton_Click(object sender, RoutedEventArgs e)
        {
            var fileDialog = new OpenFileDialog();
            // The filter string comes from the language document. A file is loaded only when
            // ShowDialog returns true, meaning OK was pressed.
            fileDialog.Filter = Global.xmlDocument.Document.SelectSingleNode("/Lang/More/File/ParamFilter").InnerText;
            Nullable<bool> result = fileDialog.ShowDialog();
            if (result == true)
            {
                LoadFile(new ParamType[] { ParamType.HeliParam }, fileDialog.FileName);
            }
        }

        private void LoadSetupFileButton_Click(object sender, RoutedEventArgs e)
        {
            var fileDialog = new OpenFileDialog();
            fileDialog.Filter = Global.xmlDocument.Document.SelectSingleNode("/Lang/More/File/SetupFilter").InnerText;
            Nullable<bool> result = fileDialog.ShowDialog();
            if (result == true)
            {
                // The second entry, APSetup, is loaded along with HeliSetup.
                LoadFile(new ParamType[] { ParamType.HeliSetup, ParamType.APSetup }, fileDialog.FileName);
            }
        }

        /// <summary>
        /// The whole file is read into memory and handed to Global.RecoveryDatas along with the
        /// expected types. The data goes to the device only if it is well-formed and a connection
        /// exists.
        /// </summary>
        void LoadFile(ParamType[] types, string filename)
        {
            Log.ToConsole(LogMsgType.Normal, "LoadFile");
            FileStream aFile = File.OpenRead(filename);
            BinaryReader reader = new BinaryReader(aFile);
            byte[] data = reader.ReadBytes((int)aFile.Length);
            reader.Close();
            aFile.Close();

            string msg;
            string btn;
            FileRecoveryState recoveryState = Global.RecoveryDatas(types, data);
            // FileFormatFailed is tested as a bit, so it takes priority even when combined with
            // other flags. UnSupportedVersion matches only when the state equals that value
            // exactly.
            if ((recoveryState & FileRecoveryState.FileFormatFailed) != 0)
            {
                msg = Global.xmlDocument.Document.SelectSingleNode("/Lang/More/File/Load/FormatFailed/Message").InnerText;
                btn = Global.xmlDocument.Document.SelectSingleNode("/Lang/More/File/Load/FormatFailed/Button").InnerText;
                Additional_Page.ShowMessage(msg, "", btn);
                return;
            }
            if (recoveryState == FileRecoveryState.UnSupportedVersion)
            {
                msg = Global.xmlDocument.Document.SelectSingleNode("/Lang/More/File/Load/VersionFailed/Message").InnerText;
                btn = Global.xmlDocument.Document.SelectSingleNode("/Lang/More/File/Load/VersionFailed/Button").InnerText;
                Additional_Page.ShowMessage(msg, "", btn);
                return;
            }

            // When disconnected, the recovered data stays in Global and the method returns without
            // a finish message.
            if (Global.commProcess == null || !Global.Config.OnConnected)
            {
                return;
            }

            foreach (ParamType type in types)
            {
                // A failed update is only logged. AskAllParamData still runs for that type and the
                // loop continues, so the finish message appears even after failures.
                if (!Global.commProcess.UpdateAllParamData(type))
                {
                    Log.ToConsole(LogMsgType.Error, "UpdateAllParamData: " + type);
                }
                Global.commProcess.AskAllParamData(type);
            }

            msg = Global.xmlDocument.Document.SelectSingleNode("/Lang/More/File/Load/Finish/Message").InnerText;
            btn = Global.xmlDocument.Document.SelectSingleNode("/Lang/More/File/Load/Finish/Button").InnerText;
            Additional_Page.ShowMessage(msg, "", btn);
        }

        private void SaveParamFileButton_Click(object sender, RoutedEventArgs e)
        {
            var fileDialog = new SaveFileDialog();
            fileDialog.Filter = Global.xmlDocument.Document.SelectSingleNode("/Lang/More/File/ParamFilter").InnerText;
            Nullable<bool> result = fileDialog.ShowDialog();
            if (result == true)
            {
                SaveFile(new ParamType[] { ParamType.HeliParam }, fileDialog.FileName);
            }
        }

        private void SaveSetupFileButton_Click(object sender, RoutedEventArgs e)
        {
            var fileDialog = new SaveFileDialog();
            fileDialog.Filter = Global.xmlDocument.Document.SelectSingleNode("/Lang/More/File/SetupFilter").InnerText;
            Nullable<bool> result = fileDialog.ShowDialog();
            if (result == true)
            {
                // HeliSetup and APSetup are written into one file, the same pair
                // LoadSetupFileButton_Click passes to LoadFile.
                SaveFile(new ParamType[] { ParamType.HeliSetup, ParamType.APSetup }, fileDialog.FileName);
            }
        }

        void SaveFile(ParamType[] types, string filename)
        {
            Log.ToConsole(LogMsgType.Normal, "SaveFile");
            // When disconnected, no file is written and no message is shown.
            if (Global.Config.OnConnected == false)
            {
                return;
            }

            // Each type is requested from the device first, and then Global.BackupDatas serializes
            // Global's copy of all listed types into one byte array.
            foreach (ParamType type in types)
            {
                Global.commProcess.AskAllParamData(type);
            }

            byte[] data = Global.BackupDatas(types);
            // File.Create replaces any existing file at this path.
            FileStream aFile = File.Create(filename);
            BinaryWriter writer = new BinaryWriter(aFile);
            writer.Write(data);
            writer.Close();
            aFile.Close();

            string msg = Global.xmlDocument.Document.SelectSingleNode("/Lang/More/File/Save/Finish/Message").InnerText;
            string btn = Global.xmlDocument.Document.SelectSingleNode("/Lang/More/File/Save/Finish/Button").InnerText;
            Additional_Page.ShowMessage(msg, "", btn);
        }

        //Default
        private void DefalutButton_Click(object sender, RoutedEventArgs e)
        {
            string msg = Global.xmlDocument.Document.SelectSingleNode("/Lang/More/Default/Confirm/Message").InnerText;
            MessageBoxResult dr = MessageBox.Show(msg, "", MessageBoxButton.OKCancel, MessageBoxImage.Information);
            if (dr == MessageBoxResult.Cancel)
            {
                return;
            }

            // Local data for all three types is cleared before the connection check, so it is
            // emptied even when offline.
            Global.Informations.ClearParamDatas(ParamType.HeliParam);
            Global.Informations.ClearParamDatas(ParamType.HeliSetup);
            Global.Informations.ClearParamDatas(ParamType.APSetup);

            if (Global.commProcess == null || !Global.Config.OnConnected)
            {
                return;
            }
            // After the factory reset command, all three types are requested again to repopulate
            // the local data from the device.
            Global.commProcess.SendFactoryReset();
            Global.commProcess.AskAllParamData(ParamType.HeliParam);
            Global.commProcess.AskAllParamData(ParamType.HeliSetup);
            Global.commProcess.AskAllParamData(ParamType.APSetup);

            msg = Global.xmlDocument.Document.SelectSingleNode("/Lang/More/Default/Finish/Message").InnerText;
            string btn = Global.xmlDocument.Document.SelectSingleNode("/Lang/More/Default/Finish/Button").InnerText;
            Additional_Page.ShowMessage(msg, "", btn);
        }
    }
}
