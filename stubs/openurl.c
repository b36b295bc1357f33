/*
 * Stand-in link opener, preloaded into Mono (LD_PRELOAD) on machines with no browser. Mono 6.8's
 * Process.Start(url) first runs the URL itself as a program, found in the working folder or on
 * PATH, and never goes on to xdg-open. This library makes such a URL path look like a program and,
 * when it is executed, runs `xdg-open <url>` from PATH instead: stubs/xdg-open records the URL.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <string.h>
#include <sys/stat.h>
#include <unistd.h>

static const char *url_in(const char *path)
{
	const char *url = path ? strstr(path, "http:/") : NULL;
	return url ? url : (path ? strstr(path, "https:/") : NULL);
}

int access(const char *path, int mode)
{
	int (*next)(const char *, int) = (int (*)(const char *, int))dlsym(RTLD_NEXT, "access");
	return url_in(path) ? 0 : next(path, mode);
}

int stat(const char *restrict path, struct stat *restrict buf)
{
	int (*next)(const char *, struct stat *) = (int (*)(const char *, struct stat *))dlsym(RTLD_NEXT, "stat");
	if (url_in(path) == NULL)
		return next(path, buf);
	memset(buf, 0, sizeof(*buf));
	buf->st_mode = S_IFREG | 0755;
	return 0;
}

int execve(const char *path, char *const argv[], char *const envp[])
{
	int (*next)(const char *, char *const[], char *const[]) =
		(int (*)(const char *, char *const[], char *const[]))dlsym(RTLD_NEXT, "execve");
	char *opener[] = { "xdg-open", (char *)url_in(path), NULL };
	if (opener[1] == NULL)
		return next(path, argv, envp);
	return execvpe("xdg-open", opener, envp);
}
