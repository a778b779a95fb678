/*
 * Handles commands arriving from the other side of the link. Each handler puts its reply into the
 * shared TransferData.LocalData.EventArgs and sends LocalData back through sendPacket. State and
 * toggle requests answer with Notify | CMD, while the firmware version and the model check answer
 * with Acknowledgence | CMD. All handlers reuse one LocalData object, so within each handler
 * EventArgs is set before sendPacket.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.IO.Ports;
using Norremex.Jupiter.JH2.Struct;
using Norremex.Communication;

namespace Norremex.Jupiter.JH2
{
    public partial class CommProcess
    {
        #region Incoming Commands
        /// <summary>
        /// 收到要求更新連線狀態通知
        /// </summary>
        public void OnRequestUpdateConnectionStatus()
        {
            // The reply payload is the counter snapshot built by reportSystemStatus.
            TransferData.LocalData.EventArgs = reportSystemStatus();
            sendPacket(CommandType.Notify | CommandType.CMD, TransferData.LocalData);
        }

        /// <summary>
        /// 收到地面站要求更新系統時間通知
        /// </summary>
        public void OnRequestUpdateSystemTime()
        {
            // return value rebuild to system time
            sendPacket(CommandType.Notify | CommandType.CMD, TransferData.LocalData);
        }

        /// <summary>
        /// 收到開啟/關閉 Log 通知
        /// </summary>
        /// <param name="isEnable">開啟/關閉</param>
        public void OnChangeLogEnable(bool isEnable)
        {
            // The config flag is written first and the log writer is then started or stopped. The
            // same bool is echoed back, so the sender sees the state that was applied.
            Global.Config.Log = isEnable;
            TransferData.LocalData.EventArgs = isEnable;

            if (isEnable)
            {
                Log.InstanceInitiate();
            }
            else
            {
                Log.StopWriteFile();
            }

            sendPacket(CommandType.Notify | CommandType.CMD, TransferData.LocalData);
        }

        /// <summary>
        /// 收到開啟/關閉 Simulator 通知
        /// </summary>
        /// <param name="isEnable">開啟/關閉</param>
        public void OnChangeSimulatorEnable(bool isEnable)
        {
            // Simulation is switched through SetSimulation, and the requested value is echoed back
            // rather than one read from the config.
            Global.Config.SetSimulation(isEnable);

            TransferData.LocalData.EventArgs = isEnable;
            sendPacket(CommandType.Notify | CommandType.CMD, TransferData.LocalData);
        }

        /// <summary>
        /// 傳送韌體版本號
        /// </summary>
        public void OnRequestFirmwareVersions()
        {
            TransferData.LocalData.EventArgs = Global.Informations.FwVersion;
            sendPacket(CommandType.Acknowledgence | CommandType.CMD, TransferData.LocalData);
        }

        /// <summary>
        /// geometry 參數交叉驗證
        /// </summary>
        public void OnRequestValidateModel()
        {
            TransferData.LocalData.EventArgs = hasValidModel();
            sendPacket(CommandType.Acknowledgence | CommandType.CMD, TransferData.LocalData);
        }

        /// <summary>
        ///  取得寄送 Notify 所需資訊
        /// </summary>
        /// <returns>器數陣列資訊</returns>
        private Array reportSystemStatus()
        {
            // Collects five counters under fixed lowercase keys, with dynamic keeping each
            // counter's own type. ToArray turns the dictionary into an array of
            // KeyValuePair<string, dynamic>, which is the form sent as EventArgs.
            Dictionary<string, dynamic> data = new Dictionary<string, dynamic>();

            data.Add("timecode", Global.Informations.Timecode);
            data.Add("receivedata", Global.Informations.ReceiveBytes);
            data.Add("newpackets", Global.Informations.GoodPacketCount);
            data.Add("brokerpackets", Global.Informations.BadPacketCount);
            data.Add("overwritepackets", Global.Informations.OverWritePacketCount);

            return data.ToArray();
        }
        #endregion
    }
}
