/* Stand-in for Windows' shell32.dll, built as libshell32.so: the two calls SafePrivacy makes.
   The recent documents list is the folder Recent, the recycle bin the folder RecycleBin, both under
   $WINSTUB_DIR (default $HOME/.winstub); a missing folder counts as empty. */
#include "winstub.h"

static int remove_entry(const char *path, const struct stat *sb, int flag, struct FTW *ftw)
{
	if (ftw->level > 0)
		remove(path);
	return 0;
}

static void empty_folder(const char *name)
{
	char path[PATH_MAX];
	winstub_path(name, path);
	nftw(path, remove_entry, 16, FTW_DEPTH | FTW_PHYS);
}

/* A null pv clears the whole list, whatever the flags. */
void SHAddToRecentDocs(unsigned int uFlags, const void *pv)
{
	if (pv == NULL)
		empty_folder("Recent");
}

unsigned int SHEmptyRecycleBin(void *hwnd, const char *pszRootPath, unsigned int dwFlags)
{
	empty_folder("RecycleBin");
	return 0;
}
