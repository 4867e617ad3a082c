using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DoughMonitor
{
    public class AvailableComSensors
    {
        public AvailableComSensors(DoughMonitorGui owner) { }
        public Dictionary<int, string> SensorIdToComPortMap { get; private set; }
        public bool HasFoundSensors { get; private set; }
        public Task Refresh(bool showProgress = false) { return Task.CompletedTask; }
    }
}
