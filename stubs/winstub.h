/* Shared by the Windows stand-ins in stubs/: the folder that holds their data is $WINSTUB_DIR,
   or $HOME/.winstub when it is not set. */
#ifndef WINSTUB_H
#define WINSTUB_H

#define _XOPEN_SOURCE 700
#include <ftw.h>
#include <limits.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

static void winstub_path(const char *name, char *path)
{
	const char *dir = getenv("WINSTUB_DIR");
	if (dir != NULL && dir[0] != '\0')
		snprintf(path, PATH_MAX, "%s/%s", dir, name);
	else
		snprintf(path, PATH_MAX, "%s/.winstub/%s", getenv("HOME") ? getenv("HOME") : ".", name);
}
#endif
