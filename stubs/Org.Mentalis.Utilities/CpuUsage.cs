// Stand-in for the third-party Org.Mentalis.Utilities.CpuUsage (free source that no package
// registry serves), written from its callers in 011 TickerPanel: Create() gives a sampler and
// Query() the machine's CPU load in percent since the previous call. It reads /proc/stat where
// there is one, else the processor time of all processes through the Process API.
using System;
using System.Diagnostics;
using System.IO;

namespace Org.Mentalis.Utilities
{
    public class CpuUsage
    {
        long lastBusy, lastTotal;

        public static CpuUsage Create()
        {
            CpuUsage cpu = new CpuUsage();
            cpu.Query();
            return cpu;
        }

        /// <summary>Percent (0-100) of the time the processors were busy since the last call.</summary>
        public int Query()
        {
            long busy, total;
            if (File.Exists("/proc/stat"))
            {
                // cpu  user nice system idle iowait irq softirq steal ...
                string[] f = File.ReadAllLines("/proc/stat")[0].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                total = 0;
                for (int i = 1; i < f.Length && i <= 8; i++)
                    total += long.Parse(f[i]);
                busy = total - long.Parse(f[4]) - long.Parse(f[5]);
            }
            else
            {
                busy = 0;
                foreach (Process p in Process.GetProcesses())
                    try { busy += p.TotalProcessorTime.Ticks; } catch { }
                total = DateTime.UtcNow.Ticks * Environment.ProcessorCount;
            }
            long dBusy = busy - lastBusy, dTotal = total - lastTotal;
            lastBusy = busy;
            lastTotal = total;
            return dTotal <= 0 ? 0 : (int)Math.Max(0, Math.Min(100, dBusy * 100 / dTotal));
        }
    }
}
