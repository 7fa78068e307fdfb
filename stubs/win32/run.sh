#!/usr/bin/env bash
# Start wrapper: runs its arguments with the Windows API and device stand-in loaded (see win32.c),
# e.g. bash stubs/win32/run.sh mono 001_Rotator/bin/Debug/net48/Rotator.exe
# Builds the stand-in first when it is missing or older than its sources.
set -eu
here=$(cd "$(dirname "$0")" && pwd)
lib="$here/out/libwin32stub.so"
if [ ! -e "$lib" ] || [ -n "$(find "$here" -maxdepth 1 -name '*.[ch]' -newer "$lib")" ]; then
    bash "$here/build.sh"
fi
export LD_PRELOAD="$lib${LD_PRELOAD:+:$LD_PRELOAD}"
export LD_LIBRARY_PATH="$here/out${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
export MONO_IOMAP=all
exec "$@"
