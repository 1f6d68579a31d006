#!/usr/bin/env bash
# Builds stubs/jni/jni.c into $1/libjni.so against the JDK that `java` belongs to.
# Without a JDK it says so and builds nothing (JavaVM's calls then find no library).
set -e
out=$1
java=$(command -v java || true)
home=${java:+$(dirname "$(dirname "$(readlink -f "$java")")")}
if [ -z "$home" ] || [ ! -f "$home/include/jni.h" ]; then
	echo "stubs/jni: no JDK with jni.h found; libjni.so not built" >&2
	exit 0
fi
mkdir -p "$out"
src=$(dirname "$0")/jni.c
[ "$out/libjni.so" -nt "$src" ] && exit 0
gcc -shared -fPIC -O2 -o "$out/libjni.so" "$src" -I"$home/include" -I"$home/include/linux" \
	-L"$home/lib/server" -ljvm -Wl,-rpath,"$home/lib/server"
