/* Stand-in for the two kernel32.dll memory calls MemoryInfo makes, built as libkernel32.so and
   loaded with LD_PRELOAD (Mono maps kernel32.dll into the runtime itself). Physical memory and
   swap (as the page file) come from sysinfo(); the virtual figures are this process's own
   address space. */
#include <stdint.h>
#include <stdio.h>
#include <sys/sysinfo.h>
#include <unistd.h>

typedef struct
{
	uint32_t dwLength;
	uint32_t dwMemoryLoad;
	uint64_t ullTotalPhys;
	uint64_t ullAvailPhys;
	uint64_t ullTotalPageFile;
	uint64_t ullAvailPageFile;
	uint64_t ullTotalVirtual;
	uint64_t ullAvailVirtual;
	uint64_t ullAvailExtendedVirtual;
} MEMORYSTATUSEX;

typedef struct
{
	int32_t dwLength;
	int32_t dwMemoryLoad;
	int32_t dwTotalPhys;
	int32_t dwAvailPhys;
	int32_t dwTotalPageFile;
	int32_t dwAvailPageFile;
	int32_t dwTotalVirtual;
	int32_t dwAvailVirtual;
} MEMORYSTATUS;

int GlobalMemoryStatusEx(MEMORYSTATUSEX *status)
{
	struct sysinfo info;
	unsigned long pages = 0;
	FILE *statm;
	if (sysinfo(&info) != 0)
		return 0;
	status->ullTotalPhys = (uint64_t)info.totalram * info.mem_unit;
	status->ullAvailPhys = (uint64_t)(info.freeram + info.bufferram) * info.mem_unit;
	status->ullTotalPageFile = (uint64_t)info.totalswap * info.mem_unit;
	status->ullAvailPageFile = (uint64_t)info.freeswap * info.mem_unit;
	status->dwMemoryLoad = (uint32_t)((status->ullTotalPhys - status->ullAvailPhys) * 100 / status->ullTotalPhys);
	/* The user address space: 128 TiB for a 64-bit process, 3 GiB for a 32-bit one. */
	status->ullTotalVirtual = sizeof(void *) == 8 ? (uint64_t)1 << 47 : (uint64_t)3 << 30;
	statm = fopen("/proc/self/statm", "r");
	if (statm != NULL)
	{
		if (fscanf(statm, "%lu", &pages) != 1)
			pages = 0;
		fclose(statm);
	}
	status->ullAvailVirtual = status->ullTotalVirtual - (uint64_t)pages * sysconf(_SC_PAGESIZE);
	status->ullAvailExtendedVirtual = 0;
	return 1;
}

static int32_t clamp(uint64_t value)
{
	return value > INT32_MAX ? INT32_MAX : (int32_t)value;
}

int GlobalMemoryStatus(MEMORYSTATUS *status)
{
	MEMORYSTATUSEX ex;
	if (!GlobalMemoryStatusEx(&ex))
		return 0;
	status->dwMemoryLoad = ex.dwMemoryLoad;
	status->dwTotalPhys = clamp(ex.ullTotalPhys);
	status->dwAvailPhys = clamp(ex.ullAvailPhys);
	status->dwTotalPageFile = clamp(ex.ullTotalPageFile);
	status->dwAvailPageFile = clamp(ex.ullAvailPageFile);
	status->dwTotalVirtual = clamp(ex.ullTotalVirtual);
	status->dwAvailVirtual = clamp(ex.ullAvailVirtual);
	return 1;
}
