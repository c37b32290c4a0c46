#!/usr/bin/env bash
# Builds the C stand-ins for the native engines into the folder given (where BLL.dll is, e.g.
# tests/bin/Release/net48) as lib<Name>.so, where Mono looks for <Name>.dll, and puts BLL.dll.config
# there, which maps kernel32.dll to libkernel32.so. Needs gcc.
set -euo pipefail
out="${1:?usage: build.sh OUTPUT_FOLDER}"
here="$(cd "$(dirname "$0")" && pwd)"
mkdir -p "$out"
for name in FaceRecognition LibOpenCV Matchdll; do
    gcc -shared -fPIC -O2 -Wall -o "$out/lib$name.so" "$here/$name.c" -lpthread
done
gcc -shared -fPIC -O2 -Wall -o "$out/libkernel32.so" "$here/kernel32.c" -ldl -lpthread
cp "$here/BLL.dll.config" "$out/BLL.dll.config"
