#!/bin/sh
# Builds the stand-ins into the output folder given ($1, e.g. bin/) and registers the stand-in
# game's build there: its MD5 and name in versions.xml, its memory file in versions/standin/, and
# lookup.xml beside the Tools exe. Run by the Tweak project's build.
set -e
here=$(cd "$(dirname "$0")" && pwd)
out=$1
mkdir -p "$out/standin" "$out/versions/standin"
gcc -shared -fPIC -O2 -o "$out/libwin32standin.so" "$here/win32standin.c"
gcc -shared -fPIC -O2 -o "$out/standin/libopenurl.so" "$here/openurl.c" -ldl
gcc -O2 -no-pie -Wl,-z,noseparate-code -o "$out/standin/dwarfort" "$here/dwarfort.c"
cp "$here/xdg-open" "$out/standin/xdg-open"
"$out/standin/dwarfort" --memory > "$out/versions/standin/memory.xml"
hash=$(md5sum "$out/standin/dwarfort" | cut -d' ' -f1)
sed "s#</versions>#\t<version name=\"standin\" hash=\"$hash\" />\n</versions>#" \
	"$here/../src/Tweak/versions.xml" > "$out/versions.xml"
cp "$here/lookup.xml" "$out/lookup.xml"
