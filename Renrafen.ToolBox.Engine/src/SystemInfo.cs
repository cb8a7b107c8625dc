/*
 * Collects host hardware and OS figures for callers: CPU clock speed from the registry, processor
 * count and memory sizes through kernel32 calls, total CPU load through a shared performance
 * counter, the Internet Explorer version via HtmlUtil, and an operating-system enum mapped from
 * Environment.OSVersion. One static PerformanceCounter serves every instance and the static
 * CurrentCpu property. InitialCpuObj creates it lazily, and both the constructor and CurrentCpu
 * call InitialCpuObj, so the counter exists before its first read. Every public query catches its
 * own exceptions and falls back to defaults or leaves its outputs untouched rather than throwing.
 */
using System;
using System.Diagnostics;
using Microsoft.Win32;
using System.Runtime.InteropServices;

namespace Renrafen.ToolBox.Engine
{
    public class SystemInfo
    {
        /// <summary>
        /// Shared by all instances and by the static property. Load is read as a rate, so
        /// successive NextValue calls on this one object measure the interval between those calls.
        /// </summary>
        private static PerformanceCounter cpu;

        public SystemInfo()
        {
            InitialCpuObj();
        }

        /// <summary>
        /// Creates the counter only on the first call; later calls see a non-null field and return.
        /// The counter reads the Processor category's % Processor Time for the _Total instance,
        /// which gives the load across all processors as one percentage.
        /// </summary>
        private static void InitialCpuObj()
        {
            if (cpu == null)
            {
                cpu = new PerformanceCounter();
                cpu.CategoryName = "Processor";
                cpu.CounterName = "% Processor Time";
                cpu.InstanceName = "_Total";
            }
        }

        /// <summary> 
        /// 获取CPU占用率 
        /// </summary> 
        public void GetCpuInfo(ref int cpuZp, ref int cpuNum,ref int cpuUsing)
        {
            // The three outputs are written in order: clock speed, processor count, then load. If
            // a step throws, for example when the registry key is missing and key is null, the
            // exception is swallowed. Outputs already written keep their new values and the rest
            // keep whatever the caller passed in.
            try
            {
                RegistryKey key = Registry.LocalMachine.OpenSubKey("HARDWARE\\DESCRIPTION\\System\\CentralProcessor\\0");
                object mhzObjValue = key.GetValue("~MHz");
                key.Close();
                // The ~MHz value is stored as a registry DWORD and comes back boxed as an int,
                // which this cast unboxes; for a 2.4 GHz processor it is about 2400.
                cpuZp = (int)mhzObjValue;//cpu主频

                // GetSystemInfo fills the struct in place; only the processor count is used from
                // it.
                System_Info sysInfo = new System_Info();
                GetSystemInfo(ref sysInfo);
                cpuNum = sysInfo.dwNumberOrfProcessors;//cpu个数

                // CurrentCpu returns a float percentage, and Convert.ToInt32 rounds it to the
                // nearest integer with halves going to the even neighbour, so 37.5 becomes 38 and
                // 36.5 becomes 36.
                cpuUsing = Convert.ToInt32(CurrentCpu);//cpu当前使用情况
            }
            catch
            {
            }
        }

        /// <summary>
        /// Instance access to the same static reading, so a read through either property advances
        /// the one shared counter.
        /// </summary>
        public float CurCpu
        {
            get
            {
                return CurrentCpu;
            }
        }

        /// <summary>
        /// The first NextValue on a newly created counter returns 0 because a rate needs two
        /// samples; later reads give the load since the previous read. Any exception also yields 0,
        /// so a zero reading can mean either an idle processor or a failed read.
        /// </summary>
        public static float CurrentCpu
        {
            get
            {
                try
                {
                    InitialCpuObj();
                    return cpu.NextValue();
                }
                catch
                {
                    return 0f;
                }
            }
        }

        /// <summary> 
        /// 获取内存初始化大小 
        /// </summary> 
        public struct MEMORY_INFO
        {
            public uint dwLength;                 //   Current   structure   size  
            public uint dwMemoryLoad;             //   Current   memory   utilization  
            public UIntPtr dwTotalPhys;              //   Total   physical   memory   size  
            public UIntPtr dwAvailPhys;              //   Available   physical   memory   size  
            public UIntPtr dwTotalPageFile;          //   Total   paging   file   size  
            public UIntPtr dwAvailPageFile;          //   Available   paging   file   size  
            public UIntPtr dwTotalVirtual;           //   Total   virtual   memory   size  
            public UIntPtr dwAvailVirtual;           //   Available   virtual   memory   size   
        }

        //内存申请函数声明  
        [DllImport("kernel32")]
        public static extern void GlobalMemoryStatus(ref   MEMORY_INFO meminfo);

        //获取内存值  
        public void GetMemoryInfo(ref double dwAvailPhys,ref double totalPhys,ref double totalVirtual,ref double availVirtual)
        {
            // Outputs are converted to gigabytes by ChangeData. Total physical memory is written
            // before available physical memory, although the parameters list them the other way
            // round. A failure part way leaves the remaining outputs as the caller passed them.
            try
            {
                MEMORY_INFO meminfo = new MEMORY_INFO();
                GlobalMemoryStatus(ref   meminfo);
                // The sizes are pointer-sized, as in the native structure, so a 64-bit process
                // reads sizes above 4 GB.
                totalPhys = ChangeData(meminfo.dwTotalPhys.ToString());
                dwAvailPhys = ChangeData(meminfo.dwAvailPhys.ToString());
                totalVirtual = ChangeData(meminfo.dwTotalVirtual.ToString());
                availVirtual = ChangeData(meminfo.dwAvailVirtual.ToString());
            }
            catch
            {
            }
        }

        /// <summary>
        /// Converts a byte count, passed as its decimal text, to gigabytes by dividing by 1024³ =
        /// 1073741824, which still fits an int. Decimal keeps the whole 64-bit count exact before
        /// the division; for example 17179869184 bytes gives 16.0 and 2147483648 gives 2.0.
        /// </summary>
        private double ChangeData(string num)
        {
            decimal d = Convert.ToDecimal(num);
            decimal g = d / (1024 * 1024 * 1024);
            return Convert.ToDouble(g);
        }

        //CPU个数  
        public struct System_Info
        {
            /// <summary>
            /// Field order and sizes must mirror the native structure because GetSystemInfo writes
            /// into it by reference in that layout. The IntPtr fields keep it matching in both 32-
            /// and 64-bit processes.
            /// </summary>
            public int dwOemID;
            public int dwPageSize;
            public IntPtr lpMinimunApplicationAddress;
            public IntPtr lpMaximumApplicationAddress;
            public IntPtr dwActiveProcessorMask;
            public int dwNumberOrfProcessors;
            public int dwProcessorType;
            public int dwAllocationGranularity;
            public Int16 wProcessorLevel;
            public Int16 wProcessorRevision;
        }

        /// <summary>
        /// Returns nothing and reports no failure, so the caller reads the struct as filled.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern void GetSystemInfo(ref   System_Info systeminfo);

        public string GetIEVersion()
        {
            try
            {
                // Any exception from the lookup or from turning its result into text falls through
                // to the empty string below.
                return HtmlUtil.GetIEVersion().ToString();
            }
            catch
            {
            }
            return "";
        }

        public OperateSystemInfoEnum GetOpertatingSystem()
        {
            // Stays Unknown when an exception occurs and for any platform or version not listed
            // below, such as an NT major version above 6 or a 6.x minor above 1.
            OperateSystemInfoEnum osType = OperateSystemInfoEnum.Unknown;
            try
            {
                System.OperatingSystem osInfo = System.Environment.OSVersion;
                switch(osInfo.Platform)
                {
                    case System.PlatformID.Win32Windows:
                        // The 9x family is told apart by minor version alone: 0, 10 and 90 map to
                        // Windows 95, 98 and ME.
                        switch(osInfo.Version.Minor)
                        {
                            case 0:
                                osType = OperateSystemInfoEnum.Windows95;
                                break;
                            case 10:
                                osType =OperateSystemInfoEnum.Windows98;
                                break;
                            case 90:
                                osType = OperateSystemInfoEnum.WindowsME;
                                break;
                        }
                        break;
                    case PlatformID.Win32NT:
                        // NT versions go by major version, then by minor version: for example 5.1
                        // maps to WindowsXP and 6.0 to WindowsVista.
                        switch(osInfo.Version.Major)
                        {
                            case 3:
                                osType = OperateSystemInfoEnum.WindwsNT351;
                                break;
                            case 4:
                                osType = OperateSystemInfoEnum.WindowsNT4;
                                break;
                            case 5:
                                switch(osInfo.Version.Minor)
                                {
                                    case 0:
                                        osType = OperateSystemInfoEnum.Windows2000;
                                        break;
                                    case 1:
                                        osType = OperateSystemInfoEnum.WindowsXP;
                                        break;
                                    case 2:
                                        osType = OperateSystemInfoEnum.WindowsServer2003;
                                        break;
                                }
                                break;
                            case 6:
                                switch (osInfo.Version.Minor)
                                {
                                    case 0:
                                        osType = OperateSystemInfoEnum.WindowsVista;
                                        break;
                                    case 1:
                                        if (osInfo.Version.ToString() == "Microsoft Windows NT 6.1.7600.0")
                                        {
                                            osType = OperateSystemInfoEnum.Windows2008;
                                        }
                                        else
                                        {
                                            osType = OperateSystemInfoEnum.Windows7;
                                        }
                                        break;
                                }
                                break;
                        }
                        break;
                }
            }
            catch
            {
            }
            return osType;
        }

        public string GetOpertatingSystemName()
        {
            // The full detection runs on every call; nothing is cached.
            OperateSystemInfoEnum opeEnum = GetOpertatingSystem();
            return OperateSystemInfoGetter.GetOperateSystemNameByEnum(opeEnum);
        }
    }
}
