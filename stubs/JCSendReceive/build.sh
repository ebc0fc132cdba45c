#!/bin/sh
# Stand-in for the handheld collector's JCSendReceive.dll: builds libJCSendReceive.so into the
# folder given as the first argument (default: this folder). Mono finds it for
# DllImport("JCSendReceive.dll") when it lies beside the program.
set -e
here=$(cd "$(dirname "$0")" && pwd)
outdir=${1:-$here}
mkdir -p "$outdir"
gcc -shared -fPIC -O2 -Wall -o "$outdir/libJCSendReceive.so" "$here/JCSendReceive.c"
