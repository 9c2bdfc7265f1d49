/* Stand-in for Windows' wininet.dll, built as libwininet.so: the URL cache calls SafePrivacy makes.
   The cache is the folder Cache under $WINSTUB_DIR (default $HOME/.winstub), one file an entry, its
   first line the entry's source URL name; a missing folder counts as empty. Entries are handed out
   in the layout of INTERNET_CACHE_ENTRY_INFOA that SafePrivacy reads: dwStructSize at byte 0, the
   pointer to the URL at byte 4, the URL itself after the 80-byte struct. */
#include "winstub.h"
#include <dirent.h>
#include <errno.h>

#define ERROR_FILE_NOT_FOUND 2
#define ERROR_INSUFFICIENT_BUFFER 122
#define ERROR_NO_MORE_ITEMS 259
#define ENTRY_STRUCT_SIZE 80

struct cache_find
{
	struct dirent **names;
	int count;
	int pos;
};

/* Reads the first line of the cache file name into url; returns 0 when it cannot be read. */
static int read_url(const char *name, char *url)
{
	char path[PATH_MAX], cache[PATH_MAX];
	FILE *file;
	winstub_path("Cache", cache);
	snprintf(path, sizeof(path), "%s/%s", cache, name);
	file = fopen(path, "r");
	if (file == NULL)
		return 0;
	if (fgets(url, PATH_MAX, file) == NULL)
		url[0] = '\0';
	fclose(file);
	url[strcspn(url, "\r\n")] = '\0';
	return 1;
}

static int is_entry(const struct dirent *entry)
{
	return entry->d_name[0] != '.';
}

/* Copies the entry at find->pos into buffer and moves on, or says the size it needs. */
static int next_entry(struct cache_find *find, void *buffer, unsigned int *size)
{
	char url[PATH_MAX];
	unsigned int needed;
	void *url_ptr;
	while (find->pos < find->count && !read_url(find->names[find->pos]->d_name, url))
		find->pos++;
	if (find->pos >= find->count)
	{
		errno = ERROR_NO_MORE_ITEMS;
		return 0;
	}
	needed = ENTRY_STRUCT_SIZE + strlen(url) + 1;
	if (buffer == NULL || *size < needed)
	{
		*size = needed;
		errno = ERROR_INSUFFICIENT_BUFFER;
		return 0;
	}
	memset(buffer, 0, ENTRY_STRUCT_SIZE);
	*(unsigned int *)buffer = ENTRY_STRUCT_SIZE;
	strcpy((char *)buffer + ENTRY_STRUCT_SIZE, url);
	url_ptr = (char *)buffer + ENTRY_STRUCT_SIZE;
	memcpy((char *)buffer + 4, &url_ptr, sizeof(url_ptr));
	find->pos++;
	return 1;
}

static void free_find(struct cache_find *find)
{
	int i;
	for (i = 0; i < find->count; i++)
		free(find->names[i]);
	free(find->names);
	free(find);
}

/* The search pattern is not used: every entry is handed out. */
void *FindFirstUrlCacheEntryA(const char *pattern, void *info, unsigned int *size)
{
	char cache[PATH_MAX];
	struct cache_find *find = calloc(1, sizeof(*find));
	winstub_path("Cache", cache);
	find->count = scandir(cache, &find->names, is_entry, alphasort);
	if (find->count < 0)
		find->count = 0;
	if (!next_entry(find, info, size))
	{
		int error = errno;
		free_find(find);
		errno = error;
		return NULL;
	}
	return find;
}

int FindNextUrlCacheEntryA(void *handle, void *info, unsigned int *size)
{
	return next_entry((struct cache_find *)handle, info, size);
}

int FindCloseUrlCache(void *handle)
{
	free_find((struct cache_find *)handle);
	return 1;
}

int DeleteUrlCacheEntryA(const char *urlName)
{
	char cache[PATH_MAX], path[PATH_MAX], url[PATH_MAX];
	struct dirent **names;
	int count, i, found = 0;
	winstub_path("Cache", cache);
	count = scandir(cache, &names, is_entry, alphasort);
	for (i = 0; i < count; i++)
	{
		if (!found && read_url(names[i]->d_name, url) && strcmp(url, urlName) == 0)
		{
			snprintf(path, sizeof(path), "%s/%s", cache, names[i]->d_name);
			found = remove(path) == 0;
		}
		free(names[i]);
	}
	if (count >= 0)
		free(names);
	if (!found)
		errno = ERROR_FILE_NOT_FOUND;
	return found;
}
