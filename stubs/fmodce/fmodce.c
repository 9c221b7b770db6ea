/* Stand-in for fmodce.dll, the FMOD sound library for Windows CE, which can't be had here.
   It holds only the five entry points that ContactMp3 calls: a stream is the opened file,
   and playing or stopping it is told on standard error instead of being heard. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef struct
{
    FILE *file;
    char name[1];
} Stream;

int FSOUND_Init(int mixrate, int maxsoftwarechannels, int flags)
{
    return 1;
}

Stream *FSOUND_Stream_Open(const char *name, int mode, int offset, int length)
{
    Stream *stream;
    FILE *file = fopen(name, "rb");
    if (file == NULL)
        return NULL;
    stream = malloc(sizeof(Stream) + strlen(name));
    stream->file = file;
    strcpy(stream->name, name);
    return stream;
}

int FSOUND_Stream_Play(int channel, Stream *stream)
{
    if (stream == NULL)
        return -1;
    fprintf(stderr, "fmodce: playing %s\n", stream->name);
    return channel;
}

int FSOUND_Stream_Stop(Stream *stream)
{
    if (stream == NULL)
        return 0;
    fprintf(stderr, "fmodce: stopped %s\n", stream->name);
    fclose(stream->file);
    free(stream);
    return 1;
}

void FSOUND_Close(void)
{
}
