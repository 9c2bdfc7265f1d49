/*
 * Reports physical, page-file and virtual memory figures for the machine by calling into kernel32.
 * Each property getter checks ApplicationSettings.platID, fills one of two shared structs with
 * GlobalMemoryStatus or GlobalMemoryStatusEx, copies one field into its backing value and returns
 * it. Nothing is cached between reads: every get makes a fresh native call. The ms and msex
 * buffers are reused by all six getters, so two threads reading one instance at once write into
 * the same structs.
 */
using System;
using System.Runtime.InteropServices;
using xtune;


namespace SystemLib
{
    //
    // Define Class
    public class MemoryInfo
    {
        //************************
        // *** Struct Declares ***
        //************************
        // This struct for Win9X engine OS use
        [StructLayout(LayoutKind.Sequential)]
        public struct MEMORYSTATUS
        {
            /// <summary>
            /// The struct is marshalled by ref, so its fields must match the native layout in order
            /// and size; eight 4-byte ints give Marshal.SizeOf a result of 32.
            /// </summary>
            public int dwLength; 
            public int dwMemoryLoad; 
            public int dwTotalPhys; 
            public int dwAvailPhys; 
            public int dwTotalPageFile; 
            public int dwAvailPageFile; 
            public int dwTotalVirtual; 
            public int dwAvailVirtual; 
        } 

        // This struct for WinNT engine OS use
        [StructLayout(LayoutKind.Sequential)]
        public struct MEMORYSTATUSEX
        {
            /// <summary>
            /// Two ints followed by seven ulongs give Marshal.SizeOf 4 + 4 + 7 × 8 = 64 bytes with
            /// no padding. That size goes into dwLength before each call.
            /// </summary>
            public int dwLength; 
            public int dwMemoryLoad; 
            public ulong ullTotalPhys; 
            public ulong ullAvailPhys; 
            public ulong ullTotalPageFile; 
            public ulong ullAvailPageFile; 
            public ulong ullTotalVirtual; 
            public ulong ullAvailVirtual; 
            public ulong ullAvailExtendedVirtual; 
        } 
        
        //********************
        // *** API Declare ***
        //********************
        // API Function Declares -- Win9X functions
        [DllImport("kernel32.dll", EntryPoint = "GlobalMemoryStatus", SetLastError = true)] public static extern bool GlobalMemoryStatus(ref MEMORYSTATUS lpBuffer); 
        // API Function Dclares -- WinNT functions
        [DllImport("kernel32.dll", EntryPoint = "GlobalMemoryStatusEx", SetLastError = true)] public static extern bool GlobalMemoryStatusEx(ref MEMORYSTATUSEX lpBuffer); 
        
        //*********************
        // *** Local Values ***
        //*********************
        private ulong valTotalPhys; 
        /// <summary>
        /// These backing values hold the last figure read. A getter returns its value unchanged
        /// when platID matches neither case, which gives 0 before any successful read.
        /// </summary>
        private ulong valAvailPhys; 
        private ulong valTotalPageFile; 
        private ulong valAvailPageFile; 
        private ulong valTotalVirtual; 
        private ulong valAvailVirtual; 

        /// <summary>
        /// Both structs are shared buffers. Each getter rewrites dwLength and refills the whole
        /// struct, even though it reads only one field.
        /// </summary>
        private MEMORYSTATUS ms; 
        private MEMORYSTATUSEX msex; 

        //***************
        // *** Get Set ***
        //***************
        public ulong TotalPhys
        {
            get
            {
                try
                {
                    // Only the Win32Windows and Win32NT platform IDs take a reading; any other
                    // value skips the native call.
                    switch(ApplicationSettings.platID)
                    {
                        
                        case PlatformID.Win32Windows:
                            // Stores 32, the size of the 32-bit struct, before the Win9X call
                            // fills it.
                            ms.dwLength = Marshal.SizeOf(typeof(MEMORYSTATUS));
                            GlobalMemoryStatus(ref ms); 
                            // The 32-bit int is widened to ulong here, while the NT path below
                            // copies a native 64-bit field directly.
                            valTotalPhys = (ulong)ms.dwTotalPhys;
                            break;
                    
                        case PlatformID.Win32NT:
                            // GlobalMemoryStatusEx needs dwLength set to the struct size (64)
                            // before the call, so this assignment must come first.
                            msex.dwLength = Marshal.SizeOf(typeof(MEMORYSTATUSEX));
                            GlobalMemoryStatusEx(ref msex); 
                            valTotalPhys = msex.ullTotalPhys;
                            break;
                    }
                    // When platID matched neither case, this returns whatever valTotalPhys held
                    // from an earlier read.
                    return valTotalPhys;
                }
                catch 
                { 
                    // Any exception, such as a missing kernel32 entry point, yields 0. A result of
                    // 0 therefore cannot be told apart from a real zero.
                    return 0;
                }
            }
        }
        
        /// <summary>
        /// Uses the same two-path pattern as TotalPhys but reads the available-physical field.
        /// </summary>
        public ulong AvailPhys
        {
            get
            {
                try
                {
                    switch(ApplicationSettings.platID)
                    {
                        
                        case PlatformID.Win32Windows:
                            ms.dwLength = Marshal.SizeOf(typeof(MEMORYSTATUS));
                            GlobalMemoryStatus(ref ms); 
                            valAvailPhys = (ulong)ms.dwAvailPhys;
                            break;
                    
                        case PlatformID.Win32NT:
                            msex.dwLength = Marshal.SizeOf(typeof(MEMORYSTATUSEX));
                            GlobalMemoryStatusEx(ref msex); 
                            valAvailPhys = msex.ullAvailPhys;
                            break;
                    }
                    // When platID matched neither case, this returns the value from the last read.
                    return valAvailPhys;
                }
                catch 
                { 
                    return 0;
                }
            }
        }
        
        /// <summary>
        /// Uses the same pattern for the page-file total, which comes from the same single native
        /// call as the other figures.
        /// </summary>
        public ulong TotalPageFile
        {
            get
            {
                try
                {
                    switch(ApplicationSettings.platID)
                    {
                        
                        case PlatformID.Win32Windows:
                            ms.dwLength = Marshal.SizeOf(typeof(MEMORYSTATUS));
                            GlobalMemoryStatus(ref ms); 
                            valTotalPageFile = (ulong)ms.dwTotalPageFile;
                            break;
                    
                        case PlatformID.Win32NT:
                            msex.dwLength = Marshal.SizeOf(typeof(MEMORYSTATUSEX));
                            GlobalMemoryStatusEx(ref msex); 
                            valTotalPageFile = msex.ullTotalPageFile;
                            break;
                    }
                    return valTotalPageFile;
                }
                catch 
                { 
                    return 0;
                }
            }
        }
        /// <summary>
        /// Uses the same pattern for the available page-file figure; exceptions also return 0 here.
        /// </summary>
        public ulong AvailPageFile
        {
            get
            {
                try
                {
                    switch(ApplicationSettings.platID)
                    {
                        
                        case PlatformID.Win32Windows:
                            ms.dwLength = Marshal.SizeOf(typeof(MEMORYSTATUS));
                            GlobalMemoryStatus(ref ms); 
                            valAvailPageFile = (ulong)ms.dwAvailPageFile;
                            break;
                    
                        case PlatformID.Win32NT:
                            msex.dwLength = Marshal.SizeOf(typeof(MEMORYSTATUSEX));
                            GlobalMemoryStatusEx(ref msex); 
                            valAvailPageFile = msex.ullAvailPageFile;
                            break;
                    }
                    return valAvailPageFile;
                }
                catch 
                { 
                    return 0;
                }
            }
        }

        /// <summary>
        /// Uses the same pattern for the total virtual address space reported to the calling
        /// process.
        /// </summary>
        public ulong TotalVirtual
        {
            get
            {
                try
                {
                    switch(ApplicationSettings.platID)
                    {
                        
                        case PlatformID.Win32Windows:
                            ms.dwLength = Marshal.SizeOf(typeof(MEMORYSTATUS));
                            GlobalMemoryStatus(ref ms); 
                            valTotalVirtual = (ulong)ms.dwTotalVirtual;
                            break;
                    
                        case PlatformID.Win32NT:
                            msex.dwLength = Marshal.SizeOf(typeof(MEMORYSTATUSEX));
                            GlobalMemoryStatusEx(ref msex); 
                            valTotalVirtual = msex.ullTotalVirtual;
                            break;
                    }
                    return valTotalVirtual;
                }
                catch 
                { 
                    return 0;
                }
            }
        }
        /// <summary>
        /// Uses the same pattern for the available virtual address space. It is read fresh on every
        /// access, so two reads can differ.
        /// </summary>
        public ulong AvailVirtual
        {
            get
            {
                try
                {
                    switch(ApplicationSettings.platID)
                    {
                        
                        case PlatformID.Win32Windows:
                            ms.dwLength = Marshal.SizeOf(typeof(MEMORYSTATUS));
                            GlobalMemoryStatus(ref ms); 
                            valAvailVirtual = (ulong)ms.dwAvailVirtual;
                            break;
                    
                        case PlatformID.Win32NT:
                            msex.dwLength = Marshal.SizeOf(typeof(MEMORYSTATUSEX));
                            GlobalMemoryStatusEx(ref msex); 
                            valAvailVirtual = msex.ullAvailVirtual;
                            break;
                    }
                    return valAvailVirtual;
                }
                catch 
                { 
                    return 0;
                }
            }
        }
    }
}
