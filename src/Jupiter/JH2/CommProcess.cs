using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Management;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Threading;
using Norremex.Communication;
using Norremex.Jupiter.JH2.Pages;
using Norremex.Jupiter.JH2.Struct;

namespace Norremex.Jupiter.JH2
{
    /// <summary>
    /// How a line sent to the ground station is meant: a command it asked for (Acknowledgence) or
    /// a change the tool reports (Notify).
    /// </summary>
    [Flags]
    public enum CommandType
    {
        CMD = 1,
        Notify = 2,
        Acknowledgence = 4
    }

    /// <summary>
    /// The ground station's current request: its name and, until a handler replaces it with the
    /// reply, its argument.
    /// </summary>
    public class TransferData
    {
        public static readonly TransferData LocalData = new TransferData();

        public string Request { get; set; }
        public object EventArgs { get; set; }
    }

    /// <summary>
    /// Owns the device link and serves the ground station. Everything runs on the UI thread, as the
    /// pages' own calls to the link do: a timer finds, opens and polls the device, and requests
    /// read on the listener's thread are handed to the dispatcher.
    /// </summary>
    public partial class CommProcess
    {
        private readonly Dispatcher dispatcher;
        private readonly DispatcherTimer timer;
        private Communicator communicator;
        private TcpListener listener;
        private volatile StreamWriter groundStation;

        public CommProcess(Dispatcher dispatcher)
        {
            this.dispatcher = dispatcher;
            timer = new DispatcherTimer(DispatcherPriority.Background, dispatcher);
            timer.Tick += Timer_Tick;
        }

        public void Start()
        {
            timer.Start();
            try
            {
                listener = new TcpListener(IPAddress.Loopback, Properties.Settings.Default.GroundStationPort);
                listener.Start();
                new Thread(ServeGroundStation) { IsBackground = true, Name = "GroundStation" }.Start();
            }
            catch (SocketException e)
            {
                Log.ToConsole(LogMsgType.Error, "@CommProcess.Start, ground station port: " + e.Message);
            }
        }

        #region Device link
        private void Timer_Tick(object sender, EventArgs e)
        {
            if (Global.Config.OnConnected)
            {
                if (Global.commProcess != null) Global.commProcess.AskRadios();
                if (Global.commProcess != null) Global.commProcess.AskFlightInfo();
                if (Global.commProcess != null) Global.commProcess.AskSensorRawData();
            }
            else
            {
                Connect();
            }
            // Polled often while connected; the search for devices runs once a second.
            timer.Interval = TimeSpan.FromMilliseconds(Global.Config.OnConnected ? 200 : 1000);
        }

        private void Connect()
        {
            List<SerialDevice> devices = Communicator.findSerialDevices(Global.Informations.UsbID).ToList();
            if (!devices.SequenceEqual(Global.Informations.SerialDevices))
                Global.Informations.SerialDevices = devices;
            if (Global.Informations.SelectedSerialDevice == null && Global.Informations.AutoConnect && devices.Count > 0)
                Global.Informations.SelectedSerialDevice = devices[0];
            SerialDevice device = Global.Informations.SelectedSerialDevice;
            if (device == null || !devices.Contains(device))
                return;

            Communicator comm = new Communicator(device.PortName, Disconnect, Device_Removed);
            if (!comm.Open())
                return;
            communicator = comm;
            CommunicationProcess process = new CommunicationProcess(comm);
            byte deviceID = process.AskDeviceID();
            if (deviceID == 0)
            {
                Log.ToConsole(LogMsgType.Warning, "@CommProcess.Connect, no device answers on " + device.PortName);
                Disconnect();
                return;
            }
            Communicator.DeviceID = deviceID;
            process.AskVersion();
            process.AskSerialNumber();
            process.AskAllParamData(ParamType.APSetup);
            process.AskAllParamData(ParamType.HeliSetup);
            process.AskAllParamData(ParamType.HeliParam);
            process.AskCalibrateValue();
            // A command that finally failed has already closed the link.
            if (communicator != comm)
                return;
            Global.commProcess = process;
            Global.Config.OnConnected = true;

            byte error = process.AskParameterError();
            if (error != 0 && error != 0x80)
                Additional_Page.ShowParameterError(DropDevice);
        }

        /// <summary>
        /// After the parameter-error page: the link stays down until the user picks the device
        /// again on the home tab.
        /// </summary>
        private void DropDevice()
        {
            Disconnect();
            Global.Informations.SelectedSerialDevice = null;
            Global.Informations.AutoConnect = false;
        }

        /// <summary>
        /// Closes the link; the failure callback of Communicator calls it too.
        /// </summary>
        private void Disconnect()
        {
            if (communicator != null)
                communicator.Close();
            communicator = null;
            Global.commProcess = null;
            Global.Config.OnConnected = false;
        }

        /// <summary>
        /// Raised on a WMI thread.
        /// </summary>
        private void Device_Removed(object sender, EventArrivedEventArgs e)
        {
            dispatcher.BeginInvoke(new Action(Disconnect));
        }
        #endregion

        #region Ground station
        /// <summary>
        /// One ground station at a time, one text line per request: the request's name, then its
        /// argument after a space ("ChangeLogEnable true").
        /// </summary>
        private void ServeGroundStation()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (SocketException)
                {
                    return;
                }
                using (client)
                {
                    NetworkStream stream = client.GetStream();
                    StreamReader reader = new StreamReader(stream);
                    groundStation = new StreamWriter(stream) { AutoFlush = true };
                    try
                    {
                        string line;
                        while ((line = reader.ReadLine()) != null)
                        {
                            string request = line;
                            dispatcher.BeginInvoke(new Action(() => OnRequest(request)));
                        }
                    }
                    catch (IOException e)
                    {
                        Log.ToConsole(LogMsgType.Warning, "@CommProcess.ServeGroundStation, " + e.Message);
                    }
                    groundStation = null;
                }
            }
        }

        private void OnRequest(string line)
        {
            Log.ToConsole(LogMsgType.Incoming, "Ground station >> " + line);
            string[] parts = line.Trim().Split(new char[] { ' ' }, 2);
            TransferData.LocalData.Request = parts[0];
            TransferData.LocalData.EventArgs = parts.Length > 1 ? parts[1] : null;
            bool isEnable;
            switch (parts[0])
            {
                case "RequestUpdateConnectionStatus":
                    OnRequestUpdateConnectionStatus();
                    break;
                case "RequestUpdateSystemTime":
                    OnRequestUpdateSystemTime();
                    break;
                case "ChangeLogEnable":
                    if (parts.Length > 1 && bool.TryParse(parts[1], out isEnable))
                        OnChangeLogEnable(isEnable);
                    break;
                case "ChangeSimulatorEnable":
                    if (parts.Length > 1 && bool.TryParse(parts[1], out isEnable))
                        OnChangeSimulatorEnable(isEnable);
                    break;
                case "RequestFirmwareVersions":
                    OnRequestFirmwareVersions();
                    break;
                case "RequestValidateModel":
                    OnRequestValidateModel();
                    break;
                default:
                    Log.ToConsole(LogMsgType.Warning, "@CommProcess.OnRequest, unknown request: " + line);
                    break;
            }
        }

        /// <summary>
        /// Writes one line: the type, the request and the EventArgs as text.
        /// </summary>
        private void sendPacket(CommandType type, TransferData data)
        {
            string line = type.ToString().Replace(", ", "|") + " " + data.Request + " " + ToText(data.EventArgs);
            Log.ToConsole(LogMsgType.Outgoing, "Ground station << " + line);
            StreamWriter writer = groundStation;
            if (writer == null)
                return;
            try
            {
                writer.WriteLine(line);
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException)
            {
                Log.ToConsole(LogMsgType.Warning, "@CommProcess.sendPacket, " + e.Message);
            }
        }

        private static string ToText(object value)
        {
            if (value is KeyValuePair<string, object>)
            {
                KeyValuePair<string, object> pair = (KeyValuePair<string, object>)value;
                return pair.Key + "=" + ToText(pair.Value);
            }
            if (value is IEnumerable && !(value is string))
                return string.Join(",", ((IEnumerable)value).Cast<object>().Select(ToText));
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// True when every parameter value lies within its Property's range.
        /// </summary>
        private bool hasValidModel()
        {
            foreach (ParamType type in new ParamType[] { ParamType.APSetup, ParamType.HeliSetup, ParamType.HeliParam })
            {
                for (int i = 0; i < Global.Informations.ParamLength[(int)type]; i++)
                {
                    Property p = Global.Informations.GetParamDataProperty(type, (Param)i);
                    if (p != null && (p.Value < p.minValue || p.Value > p.maxValue))
                        return false;
                }
            }
            return true;
        }
        #endregion
    }
}
