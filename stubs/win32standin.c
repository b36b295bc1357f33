/*
 * Stand-in for the Windows process calls that ProcessMemory makes (kernel32's OpenProcess,
 * ReadProcessMemory, WriteProcessMemory and CloseHandle, ntdll's NtSuspendProcess and
 * NtResumeProcess), for Linux machines that have no Windows. Mono reaches it through the dllmap
 * in Gibbed.DwarfFortress.Utilities.dll.config.
 *
 * A handle is the process id. Reads and writes go through /proc/<pid>/mem, which also writes
 * read-only pages as WriteProcessMemory does. Suspend and resume send SIGSTOP and SIGCONT and
 * count suspensions per process, as Windows does: the process runs again once every suspension
 * has been resumed. Failures come back as Windows reports them: FALSE, a NULL handle or a
 * non-zero NTSTATUS.
 */
#define _GNU_SOURCE
#include <fcntl.h>
#include <signal.h>
#include <stdint.h>
#include <stdio.h>
#include <unistd.h>

#define STATUS_INVALID_HANDLE 0xC0000008u

static int mem_open(intptr_t handle, int flags)
{
	char path[64];
	snprintf(path, sizeof(path), "/proc/%ld/mem", (long)handle);
	return open(path, flags);
}

void *OpenProcess(uint32_t access, int inherit, uint32_t pid)
{
	int fd = mem_open(pid, O_RDWR);
	if (pid == 0 || fd < 0)
		return NULL;
	close(fd);
	return (void *)(intptr_t)pid;
}

int CloseHandle(void *handle)
{
	return handle != NULL;
}

static int transfer(intptr_t handle, uintptr_t address, void *buffer, size_t size, size_t *done, int write)
{
	int fd = mem_open(handle, write ? O_WRONLY : O_RDONLY);
	ssize_t count = -1;
	if (fd >= 0) {
		count = write ? pwrite(fd, buffer, size, (off_t)address) : pread(fd, buffer, size, (off_t)address);
		close(fd);
	}
	if (done)
		*done = count < 0 ? 0 : (size_t)count;
	return count == (ssize_t)size;
}

int ReadProcessMemory(void *handle, uintptr_t address, void *buffer, size_t size, size_t *read)
{
	return transfer((intptr_t)handle, address, buffer, size, read, 0);
}

int WriteProcessMemory(void *handle, uintptr_t address, void *buffer, size_t size, size_t *written)
{
	return transfer((intptr_t)handle, address, buffer, size, written, 1);
}

static struct { intptr_t pid; int count; } suspended[64];

static int *suspend_count(intptr_t pid)
{
	int i, free_slot = -1;
	for (i = 0; i < 64; i++) {
		if (suspended[i].pid == pid)
			return &suspended[i].count;
		if (suspended[i].count == 0 && free_slot < 0)
			free_slot = i;
	}
	if (free_slot < 0)
		return NULL;
	suspended[free_slot].pid = pid;
	return &suspended[free_slot].count;
}

uint32_t NtSuspendProcess(void *handle)
{
	int *count = suspend_count((intptr_t)handle);
	if (handle == NULL || count == NULL || kill((intptr_t)handle, SIGSTOP) != 0)
		return STATUS_INVALID_HANDLE;
	(*count)++;
	return 0;
}

/* A process stopped by someone else (count 0) is released as well. */
uint32_t NtResumeProcess(void *handle)
{
	int *count = suspend_count((intptr_t)handle);
	if (handle == NULL || count == NULL)
		return STATUS_INVALID_HANDLE;
	if (*count > 0)
		(*count)--;
	if (*count == 0 && kill((intptr_t)handle, SIGCONT) != 0)
		return STATUS_INVALID_HANDLE;
	return 0;
}
