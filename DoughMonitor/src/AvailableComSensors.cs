using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace DoughMonitor
{
    /// <summary>
    /// The heads found on the serial ports, as sensor id to port name.
    /// </summary>
    public class AvailableComSensors
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly DoughMonitorGui owner;

        /// <summary>
        /// Ports held by connected heads, with their sensor ids. A search lists them without
        /// opening them again, since a second reader on the same port would take its replies.
        /// </summary>
        internal static ConcurrentDictionary<string, int> PortsInUse { get; } = new ConcurrentDictionary<string, int>();

        public AvailableComSensors(DoughMonitorGui owner)
        {
            this.owner = owner;
        }

        public Dictionary<int, string> SensorIdToComPortMap { get; private set; }
        public bool HasFoundSensors { get; private set; }

        /// <summary>
        /// Asks every port for the id of its head, all ports at once, and releases them again.
        /// With showProgress the SearchPortsInfo dialog shows the search over the main window.
        /// </summary>
        public async Task Refresh(bool showProgress = false)
        {
            SearchPortsInfo dialog = null;
            if (showProgress)
            {
                dialog = new SearchPortsInfo();
                dialog.Show(owner);
            }
            var ports = SerialPort.GetPortNames();
            log.Debug("Search heads on " + string.Join(", ", ports));
            var info = new SearchPortsInfo.TransferInfo() { MaxPorts = ports.Length };
            var map = new Dictionary<int, string>();
            await Task.WhenAll(ports.Select(port => Task.Run(async () =>
            {
                int id = PortsInUse.TryGetValue(port, out var usedId) ? usedId : await GetSensorId(port);
                lock (map)
                {
                    if (id != 0)
                        map[id] = port;
                    info.CurrentPortNumber++;
                    info.CurrentPort = port;
                    info.LastPort = port;
                    info.LastID = id;
                    dialog?.ShowProgress(info);
                }
            })));
            SensorIdToComPortMap = map;
            HasFoundSensors = map.Count > 0;
            log.Info("Found heads: " + string.Join(", ", map.Select(p => p.Key + " on " + p.Value)));
            dialog?.Close();
        }

        /// <summary>
        /// 0 for a port that cannot be opened or where no head answers.
        /// </summary>
        private static async Task<int> GetSensorId(string port)
        {
            try
            {
                using (var rppCom = new RppCom(port))
                {
                    return await rppCom.GetId() ?? 0;
                }
            }
            catch (IOException ex)
            {
                log.Debug("Skip " + port + ": " + ex.Message);
                return 0;
            }
        }
    }
}
