// Stand-in for one RPP sensor head, to run and test DoughMonitor without hardware; not product code.
// It simulates a jar under the head (gas production that levels off, a dough that keeps part of the
// gas, the valve, heat-up and operating hours) and answers the head's serial protocol, as RppCom
// and RppComMenuFree use it, from that state, through BlueSerial's SerialReceiver, usually on one
// end of a socat pseudo-terminal pair (stubs/start-heads.sh). Firmware 2.x speaks the menu protocol
// (RppCom), 3.x and later the menu-free one (RppComMenuFree).
//   mono RppHead.exe <port> <sensor id> <firmware version> <dead volume ml> <production rate ml/min>
// Lines on standard input: "inject <ml>" puts that gas volume (air, as from a syringe) into the jar
// at once, "rate <ml/min>" changes the production rate, "valve <0|1|2>" leaves the valve in threshold
// control, always open or always closed, as a "&#" command would.
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using static System.FormattableString;

namespace RppHead
{
    /// <summary>
    /// SerialReceiver that tells whether a request is waiting or being read, so an unasked line
    /// neither clears it away (Send clears the input buffer) nor runs ahead of its answer.
    /// </summary>
    class HeadPort : SerialReceiver
    {
        bool reading;
        public HeadPort(string portName) : base(portName, 19200) { }
        public bool HasInput => reading || (serialPort.IsOpen && serialPort.BytesToRead > 0);

        protected override void SerialDataReceivedEventHandler(object sender, SerialDataReceivedEventArgs e)
        {
            reading = true;
            try { base.SerialDataReceivedEventHandler(sender, e); }
            finally { reading = false; }
        }
    }

    class Program
    {
        const double P0 = 1.01325;          // ambient pressure, bar
        const double AmbientCo2 = 0.0004;   // CO2 fraction of air
        const double Retained = 0.4;        // part of the produced gas the dough keeps
        const double TauMin = 60;           // production levels off with this time constant
        const double HeatUpSec = 20;
        const double Temperature = 30.0;

        static HeadPort port;
        static readonly object sync = new object();
        static readonly Stopwatch clock = Stopwatch.StartNew();
        static string id, firmware;
        static bool menuFree;
        static double deadVolume, rate, startHours;
        // The jar: pressures in bar, volumes in ml at ambient pressure.
        static double cell = P0, gas = P0 * AmbientCo2, produced, injected, injectPending, lastMin;
        static double? productionStartMin;
        static long tick;
        // The valve: threshold over ambient in bar; state 0 threshold control, 1 always open,
        // 2 always closed (RppCom.ValveState).
        static double threshold = 0.05, valveOpening = 50;
        static int valveState;
        static bool valveOpen;
        // The head.
        static bool broadcast, inMenu;
        static string pending;              // command waiting for its value
        static DateTime lastAnswer;
        static double onePointValue = 0.04, onePointHours, inspectionHours;
        static int calibrations2Pt = 2;

        static double Minutes => clock.Elapsed.TotalMinutes;
        static double Hours => startHours + clock.Elapsed.TotalHours;
        static bool Heating => clock.Elapsed.TotalSeconds < HeatUpSec;
        static double Flow => productionStartMin.HasValue ? rate * Math.Exp(-(Minutes - productionStartMin.Value) / TauMin) : 0;

        static void Main(string[] args)
        {
            if (args.Length != 5)
            {
                Console.WriteLine("usage: RppHead <port> <sensor id> <firmware version> <dead volume ml> <production rate ml/min>");
                Environment.Exit(2);
            }
            CultureInfo.DefaultThreadCurrentCulture = Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            id = args[1].PadLeft(9, '0');
            firmware = args[2];
            menuFree = int.Parse(firmware.Split('.')[0]) >= 3;
            deadVolume = double.Parse(args[3]);
            rate = double.Parse(args[4]);
            startHours = 1000 + long.Parse(args[1]) % 1000;
            onePointHours = startHours - 48;
            inspectionHours = startHours - 200;
            port = new HeadPort(args[0]);
            port.RequestReceived += (s, e) => { lock (sync) { Handle(e.Message); } };
            port.OpenSerialPort();
            Log(Invariant($"head {id} FW {firmware} ({(menuFree ? "menu-free" : "menu")}) on {args[0]}, dead volume {deadVolume} ml, rate {rate} ml/min"));
            new Thread(ReadStandardInput) { IsBackground = true }.Start();
            while (true)
            {
                Thread.Sleep(1000 - (int)(clock.ElapsedMilliseconds % 1000));
                lock (sync)
                {
                    Step();
                    // Quiet in the menu and just after an answer, so a reply and an unasked line do
                    // not run together.
                    if (broadcast && !inMenu && (DateTime.UtcNow - lastAnswer).TotalMilliseconds > 300 && !port.HasInput)
                    {
                        port.Send(Reading() + "\r\n");
                    }
                    if (tick % 60 == 0)
                    {
                        Log(Invariant($"gas into jar {produced + injected:0.00} ml (produced {produced:0.00}, injected {injected:0.00}), flow {Flow:0.000} ml/min, {Reading()}"));
                    }
                }
            }
        }

        /// <summary>
        /// Advances the jar by one second: the released part of the production raises CO2 and total
        /// pressure, the part the dough keeps squeezes the head space and raises only the total
        /// (RaisingPowerProbe's volume = dead volume * pressure rise / ambient pressure, run
        /// forward); an injection raises the total. A valve opened in the last step has let the
        /// pressure fall to ambient, CO2 in proportion. Then the valve is set for the next step.
        /// </summary>
        static void Step()
        {
            double now = Minutes, added = injectPending, co2 = injectPending * AmbientCo2;
            if (productionStartMin.HasValue)
            {
                double t0 = Math.Max(0, lastMin - productionStartMin.Value), t1 = now - productionStartMin.Value;
                double p = rate * TauMin * (Math.Exp(-t0 / TauMin) - Math.Exp(-t1 / TauMin));
                produced += p;
                added += p;
                co2 += (1 - Retained) * p;
            }
            injected += injectPending;
            injectPending = 0;
            lastMin = now;
            cell += added * P0 / deadVolume;
            gas += co2 * P0 / deadVolume;
            if (valveOpen) { Vent(); }
            valveOpen = ValveOpens;
            tick++;
        }

        static bool ValveOpens => valveState == 1 || (valveState == 0 && cell - P0 >= threshold);

        static void Vent()
        {
            gas *= P0 / cell;
            cell = P0;
        }

        /// <summary>
        /// A changed valve setting takes effect at once: a valve it opens vents the jar.
        /// </summary>
        static string ValveSetting(string answer)
        {
            valveOpen = ValveOpens;
            if (valveOpen) { Vent(); }
            return answer;
        }

        static string Reading()
        {
            if (Heating) { return "Wait while sensor heats up"; }
            return Invariant($"{gas:0.000000} {Math.Round(1e6 * gas / cell)} {Temperature:0.0} {cell:0.000000} {tick}{(valveOpen ? " *" : "")} :E");
        }

        /// <summary>
        /// A request is what arrived before a short pause (SerialReceiver waits 40 ms); firmware
        /// 2.x gets CR LF or CR after each command, 3.x gets nothing, so line ends only separate.
        /// </summary>
        static void Handle(string message)
        {
            var commands = message.Split('\r', '\n').Select(c => c.Trim()).Where(c => c != "").DefaultIfEmpty("");
            foreach (var command in commands.ToList())
            {
                string answer = Respond(command);
                Log("> " + command + "   < " + answer.Replace("\r\n", " | "));
                port.Answer(answer + "\r\n");
            }
            lastAnswer = DateTime.UtcNow;
        }

        static string Respond(string c)
        {
            // In the menu (firmware 2.x) every command is echoed first.
            string echo = inMenu ? c + "\r\n" : "";
            if (pending != null && !c.StartsWith("&"))
            {
                string command = pending;
                pending = null;
                return echo + SetValue(command, c);
            }
            pending = null;
            if (inMenu)
            {
                switch (c)
                {
                    case "&m": inMenu = false; return echo + "Menu left";
                    case "BS": return echo + "CRITICAL ERROR - service settings, change with care";
                    case "2P": pending = c; return echo + Invariant($"Pressure threshold [bar] {threshold} >>");
                    case "2h": pending = c; return echo + Invariant($"Valve opening {valveOpening} >>");
                    case "&J": pending = c; return echo + ">>";
                    default: return c;      // other commands only echo in the menu
                }
            }
            switch (c)
            {
                case "": return "";
                case "&i": return Invariant($"{id} RPP V4 FW {firmware} :I");
                case "&e": return Reading();
                case "&J": pending = c; return ">>";
                case "&k": return OnePoint();
                case "&3": inspectionHours = Hours; return "Ok";
                case "&s":
                    return Invariant($"Sensor 3: \r\nOperating Hours : {Hours:0.00}\r\nOnePoint Value : {onePointValue:0.00000}\r\n") +
                        Invariant($"OnePoint Hours : {onePointHours:0.00}\r\nInspection Hours : {inspectionHours:0.00}\r\nNo. of Calibrations 2Pt : {calibrations2Pt}");
                case "&m" when !menuFree: inMenu = true; return ">> MENU";
                case "&u" when menuFree:
                case "&#" when menuFree: pending = c; return ">>";
            }
            return "Unknown command " + c;
        }

        static string SetValue(string command, string value)
        {
            bool isNumber = double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out double x) && x >= 0;
            switch (command)
            {
                case "&J" when value == "1" || value == "0":
                    broadcast = value == "1";
                    if (broadcast && !productionStartMin.HasValue)
                    {
                        productionStartMin = Minutes;
                        Log("broadcast on: gas production starts");
                    }
                    return "0" + value + " :J,";
                case "2P" when isNumber: threshold = x; return ValveSetting("Pressure threshold " + value);
                case "2h" when isNumber: valveOpening = x; return "Valve opening " + value;
                case "&u" when isNumber: threshold = x; return ValveSetting("Pressure threshold " + value + " :U");
                case "&#" when value == "0" || value == "1" || value == "2":
                    valveState = int.Parse(value);
                    return ValveSetting(Invariant($"Valve state {valveState:00000} :#"));
            }
            return "Invalid value " + value;
        }

        /// <summary>
        /// One-point calibration in ambient air: refused while heating and while gas is produced
        /// (the CO2 reading is not steady).
        /// </summary>
        static string OnePoint()
        {
            if (Heating) { return "Error: sensor heats up"; }
            if (Flow > 0) { return "Error: CO2 signal not steady"; }
            onePointValue = 100 * gas / cell;
            onePointHours = Hours;
            return "Ok";
        }

        static void ReadStandardInput()
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                var words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 2 && double.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double x) && x >= 0)
                {
                    lock (sync)
                    {
                        if (words[0] == "inject") { injectPending += x; Log(Invariant($"inject {x} ml")); continue; }
                        if (words[0] == "rate") { rate = x; Log(Invariant($"rate {x} ml/min")); continue; }
                        if (words[0] == "valve" && x <= 2 && x == Math.Floor(x)) { valveState = (int)x; Log(ValveSetting(Invariant($"valve state {x} by hand"))); continue; }
                    }
                }
                Log("not understood: " + line + " (inject <ml> | rate <ml/min> | valve <0|1|2>)");
            }
        }

        static void Log(string text)
        {
            Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff ") + text);
        }
    }
}
