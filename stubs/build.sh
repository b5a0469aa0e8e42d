#!/bin/sh
# build.sh: builds the native stand-ins of stubs/ (see each file's head) into stubs/build/:
# libUNLHA32.so, libUNZIP32.so, libUNRAR32.so (archiver.c over libarchive), libShell32.so,
# libuser32.so; explorer.exe is a script and is used from stubs/ itself.
# Mono finds them with LD_LIBRARY_PATH=<this folder>/build.
set -e
cd "$(dirname "$0")"
mkdir -p build
CFLAGS="-shared -fPIC -O2 -Wall -fvisibility=hidden"
LA_CFLAGS=$(pkg-config --cflags libarchive)
LA_LIBS=$(pkg-config --libs libarchive)
for n in UNLHA UNZIP UNRAR
do
	gcc $CFLAGS $LA_CFLAGS -DARC_$n -o build/lib${n}32.so archiver.c $LA_LIBS
done
gcc $CFLAGS -o build/libShell32.so shell32.c
gcc $CFLAGS -o build/libuser32.so user32.c
echo "stubs built in $(pwd)/build"
