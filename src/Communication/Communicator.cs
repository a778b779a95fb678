/*
 * Talks to a serial device by request and reply, and watches for that device being unplugged. The
 * static findSerialDevices lists COM ports by matching WMI device records against the port names
 * the system reports. An instance wraps one SerialPort: the constructor sets the line settings and
 * builds a removal watcher, Open starts the port and then the watcher, and Close stops both. CMD
 * sends a packet and reads bytes into a ReturnPacket until the reply is complete, tries three
 * times in all, and calls the supplied delegate when it gives up. Packet and byte counters are
 * shared through Global.Informations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using System.IO.Ports;

using System.Windows;
using System.Windows.Media.Animation;

using System.Management;

using System.IO;

namespace Norremex.Communication
{
    class Communicator
    {
        /// <summary>
        /// Called whenever CMD gives up on a command, either at once on an IOException or
        /// InvalidOperationException or after three failed tries.
        /// </summary>
        public CommunicatorDelegateDefine commDelegateObj;
        public delegate void CommunicatorDelegateDefine();

        /// <summary>
        /// The static constructor reads these three from Global.Informations once, the first time
        /// the class is used; DeviceID can be reassigned later, the other two cannot.
        /// </summary>
        public static readonly byte Header;
        public static readonly byte Checksum;
        public static byte DeviceID;

        /// <summary>
        /// Built in the constructor, but it only runs between a successful Open and the next Close.
        /// </summary>
        private ManagementEventWatcher removal;

        public bool IsOpen
        {
            get
            {
                return Comport.IsOpen;
            }
        }

        /// <summary>
        /// Setting this after construction changes only the SerialPort; the removal watcher keeps
        /// the query built from the name the constructor saw.
        /// </summary>
        public string PortName
        {
            get
            {
                return Comport.PortName;
            }
            set
            {
                Comport.PortName = value;
            }
        }

        private SerialPort Comport = new SerialPort();

        static Communicator()
        {
            Header = Global.Informations.Header;
            Checksum = Global.Informations.Checksum;
            DeviceID = Global.Informations.DeviceID;
        }

        /// <summary>
        /// Makes a value fit inside a single-quoted WQL string: each backslash is doubled and each
        /// single quote gets a backslash, so a\b'c becomes a\\b\'c. Null becomes an empty string.
        /// </summary>
        private static string EscapeWql(string value)
        {
            if (value == null)
            {
                return "";
            }
            return value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        /// <summary>
        /// Runs the search below with a single empty pattern as the only device ID filter.
        /// </summary>
        public static SerialDevice[] findSerialDevices()
        {
            return findSerialDevices(new string[] { "" });
        }

        /*
           deviceIDs => "ACPI" & .... & "vid_xxxx&pid_xxxx" & "VID_XXXX&PID_XXXX" & ...
       */
        public static SerialDevice[] findSerialDevices(string[] deviceIDs)
        {
            List<SerialDevice> serialPorts = new List<SerialDevice>();
            string[] comportNames = System.IO.Ports.SerialPort.GetPortNames();
            ManagementScope   scope     = new ManagementScope(@"\\.\ROOT\cimv2");
         
            // Builds one LIKE clause per entry, joined by OR; for { "ACPI", "VID_XXXX&PID_XXXX" }
            // the result is DeviceID LIKE '%ACPI%' OR DeviceID LIKE '%VID_XXXX&PID_XXXX%'. The
            // first entry is always read, so the array needs at least one item.
            string deviceIDs_Queryitem = "DeviceID LIKE '%" + EscapeWql(deviceIDs[0]) + "%'";
            for (int i = 1; i < deviceIDs.Length; i++)
            {
                deviceIDs_Queryitem += " OR DeviceID LIKE '%" + EscapeWql(deviceIDs[i]) + "%'";
            }
            // Only devices whose name ends in a parenthesised COM name are selected, and the
            // device ID clauses are wrapped in parentheses so their ORs stay inside the AND.
            ObjectQuery objectQuery = new ObjectQuery("SELECT * FROM Win32_PnPEntity WHERE Name LIKE '%(COM%)' AND ( " + deviceIDs_Queryitem + " )");

            ManagementObjectSearcher searcher  = new ManagementObjectSearcher(scope, objectQuery);
            ManagementObjectCollection queryCollection = searcher.Get();

            if (comportNames != null && queryCollection != null)
            {
                foreach (ManagementObject queryObj in queryCollection)
                {
                    if (queryObj["Name"] != null)
                    {
                        foreach (string comportName in comportNames)
                        {
                            // Matching with the parentheses keeps COM1 from matching a device
                            // named "... (COM10)"; the first matching port name ends the inner
                            // loop, so each device is added at most once.
                            if (queryObj["Name"].ToString().Contains("(" + comportName + ")"))
                            {
                                Log.ToConsole(LogMsgType.Normal, " portName " + queryObj["Name"] + " " + comportName + " >>  " + queryObj["DeviceID"]);
                                serialPorts.Add(new SerialDevice(comportName, queryObj["Name"].ToString()));
                                break; //20150930 -- 不需要再比了
                            }
                        }
                    }
                }
            }

            queryCollection.Dispose();
            searcher.Dispose();
            // The order comes from SerialDevice's own comparison.
            serialPorts.Sort();
            return serialPorts.ToArray();
        }

        /// <summary>
        /// Wraps the name in a new SerialPort and passes it to the constructor below.
        /// </summary>
        public Communicator(string PortName, CommunicatorDelegateDefine commDelegateObj, EventArrivedEventHandler DeviceRemoveEvent)
            : this(new SerialPort(PortName), commDelegateObj, DeviceRemoveEvent)
        {
        }

        public Communicator(SerialPort Comport, CommunicatorDelegateDefine commDelegateObj, EventArrivedEventHandler DeviceRemoveEvent)
        {
            this.Comport = Comport;

            // Only line speed and byte size are set here; every other setting keeps what the
            // passed SerialPort already has.
            Comport.BaudRate = 115200;
            Comport.DataBits = 8;
            
            this.commDelegateObj = commDelegateObj;

            // Polls every two seconds for deletion of a Plug and Play entity whose name ends in
            // the port name in parentheses, such as "(COM3)" for COM3, and raises the given
            // handler when one is found.
            WqlEventQuery query = new WqlEventQuery("__InstanceDeletionEvent", TimeSpan.FromSeconds(2), "TargetInstance ISA 'Win32_PnPEntity' AND TargetInstance.Name LIKE '%(" + EscapeWql(Comport.PortName) + ")'");

            removal = new ManagementEventWatcher(query);
            removal.EventArrived += DeviceRemoveEvent;
        }


        public bool Open()
        {
            Log.ToConsole(LogMsgType.Normal, "@Communicator.Open, 開啟comport");
            // Opening a port that is already open is refused, so the caller gets false here, not
            // true.
            if (Comport.IsOpen)
            {
                Log.ToConsole(LogMsgType.Warning, "@Communicator.Open, 早已開啟!!");
                return false;
            }
            try
            {
                Comport.Open();

                Log.ToConsole(LogMsgType.Normal, "@Communicator.Open, 開始啟用偵測裝置移除事件");
                // The watcher starts only after the port opened, so a failed port open never
                // leaves it running.
                removal.Start();
                Log.ToConsole(LogMsgType.Normal, "@Communicator.Open, 完成啟用偵測裝置移除事件");

                // Bytes left over from before the open are dropped, so the first reply is not
                // mixed with old data.
                Comport.DiscardOutBuffer();//清除傳送和接收緩衝區數據
                Comport.DiscardInBuffer();
                Log.ToConsole(LogMsgType.Normal, "@Communicator.Open, 開啟comport完成");
                return true;
            }
            catch (Exception e)
            {
                Log.ToConsole(LogMsgType.Error, "@Communicator.Open, 開啟comport失敗: " + e.Message + "\n" + e.StackTrace);
                try
                {
                    // A failure in opening the port or in starting the watcher both end here, so
                    // neither is left half started.
                    Close();
                }
                catch (Exception)
                {
                    Log.ToConsole(LogMsgType.Normal, "@Communicator.Open, Exception whole close Comport");
                }
            }
            return false;
        }

        public void Close()
        {
            Log.ToConsole(LogMsgType.Normal, "@Communicator.Close, Start");

            try
            {
                Log.ToConsole(LogMsgType.Normal, "@Communicator.Close, 停用偵測裝置移除事件 ");
                // The watcher is stopped even when the port is already closed, which is how Open
                // cleans up after a failed start.
                if (removal != null)
                {
                    removal.Stop();
                }

                if ((Comport == null) || (!Comport.IsOpen))
                {
                    Log.ToConsole(LogMsgType.Warning, "@Communicator.Close, comport沒開啟 ");
                    return;
                }

                Comport.Close();
                Log.ToConsole(LogMsgType.Normal, "@Communicator.Close, 關閉comport完成");
            }
            catch (Exception e)
            {
                Log.ToConsole(LogMsgType.Error, "@Communicator.Close, 關閉comport失敗: " + e.Message);
            }
            finally
            {
                Log.ToConsole(LogMsgType.Normal, "@Communicator.Close, End");
            }
        }

        #region

        /// <summary>
        /// Sends a command with an empty payload.
        /// </summary>
        public byte[] CMD(Command command)
        {
            return CMD(command, new byte[] {  });
        }

        // use full data length
        public byte[] CMD(Command command, byte[] tData)
        {
            return CMD(command, tData, 0, tData.Length);
        }

        // use partial data length, start from offset
        public byte[] CMD(Command command, byte[] tData, int offset, int count)
        {
            // Sends count bytes of tData, starting at offset, for the command and returns the
            // reply data, or null on giving up. IOException and InvalidOperationException end at
            // once; format errors, timeouts and other exceptions are retried. For example, a
            // timeout, then a bad packet, then a good reply adds 2 to OverWritePacketCount, 1 to
            // BadPacketCount and 1 to GoodPacketCount, and returns the third reply.
            int count_send = 0;

            for (; count_send < 3; count_send++)
            {
                try
                {
                    // The packet is rebuilt on every try; a try after the first counts as a resend.
                    // Bytes left of a bad or late reply are dropped, so they are not read as the
                    // new reply.
                    if (count_send > 0)
                    {
                        Global.Informations.OverWritePacketCount++;
                        Comport.DiscardInBuffer();
                    }
                    SendPacket sendPacket = new SendPacket(command, tData, offset, count);
                    Log.ToConsole(LogMsgType.Outgoing, "傳送 " + command + " >> " + sendPacket);
                    
                    SendThroughSerialPort(sendPacket);
                    Log.ToConsole(LogMsgType.Outgoing, "完成", false);
                    ReturnPacket receivePacket = ReceiveThroughSerialPort(command);
                    Global.Informations.GoodPacketCount++;
                    // Records when the last good reply arrived.
                    Global.Informations.Timecode = DateTime.Now;
                    Log.ToConsole(LogMsgType.Outgoing, "回應 " + command + " >> " + receivePacket);
                    Log.ToConsole(LogMsgType.Outgoing, "-------------------------------------------------------------------");
                    return receivePacket.Data;
                    
                }
                catch (IOException e)
                {
                    Log.ToConsole(LogMsgType.Error, "傳送詢問: " + command + " 時，返回IOException: " + e.Message);
                    // Errors of these two kinds are not retried: the delegate is called and null
                    // is returned at once.
                    commDelegateObj();
                    return null;
                }
                catch (InvalidOperationException e)
                {
                    Log.ToConsole(LogMsgType.Error, "傳送詢問: " + command + " 時，返回InvalidOperationException: " + e.Message);
                    commDelegateObj();
                    return null;
                }
                catch (PacketFormatException e)
                {
                    Global.Informations.BadPacketCount++;
                    Log.ToConsole(LogMsgType.Error, "傳送詢問: " + command + " 時，返回PacketFormatException: " + e.Message);
                    continue;
                }
                catch (TimeoutException e)
                {
                    Log.ToConsole(LogMsgType.Error, "傳送詢問: " + command + " 時，返回TimeoutException: " + e.Message);
                    continue;
                }
                catch (Exception e)
                {
                    Log.ToConsole(LogMsgType.Error, "傳送詢問: " + command + " 時，返回 Exception: " + e.Message);
                    continue;
                }
            }
            
            // Reached only after three tries that all ended in a retried exception.
            commDelegateObj();
            return null;
        }

        private void SendThroughSerialPort(SendPacket sendPacket)
        {
            // Each write must finish within one second, or the SerialPort throws TimeoutException,
            // which CMD retries.
            Comport.WriteTimeout = 1000;
            byte[] sendData = sendPacket.Packet;
            Comport.Write(sendData, 0, sendData.Length); //(src  ,src offset,dst length)
        }

        private ReturnPacket ReceiveThroughSerialPort(Command command)
        {
            // This limit applies to each ReadByte call, not to the whole reply, so a reply that
            // keeps arriving can take longer; a gap over three seconds throws TimeoutException
            // back to CMD.
            Comport.ReadTimeout = 3000;
            ReturnPacket rcvPacket = new ReturnPacket(command);

            bool more = true;
            while (more)
            {
                byte b = (byte)Comport.ReadByte();
                Global.Informations.ReceiveBytes++;
                // The ReturnPacket built for this command decides when the reply is complete:
                // reading stops as soon as Add returns false.
                more = rcvPacket.Add(b);
            }

            return rcvPacket;
        }
        #endregion
    }
}
