#!/usr/bin/env bash
# Builds the Windows API and device stand-in (see win32.c) into stubs/win32/out/:
# libwin32stub.so, with libhid.so and libsetupapi.so as links to it.
set -eu
here=$(cd "$(dirname "$0")" && pwd)
mkdir -p "$here/out"
gcc -std=gnu99 -O2 -Wall -shared -fPIC -fvisibility=hidden -o "$here/out/libwin32stub.so" \
    "$here/win32.c" "$here/devices.c" "$here/logger.c" -lpthread -lm
ln -sf libwin32stub.so "$here/out/libhid.so"
ln -sf libwin32stub.so "$here/out/libsetupapi.so"
