#!/bin/sh
# Builds everything, then runs all tests under Mono and Xvfb with the stand-ins from stubs/.
# Xvfb takes the first free display itself, open to local clients, and writes its number once
# it accepts them.
set -e
top=$(cd "$(dirname "$0")/.." && pwd)
dotnet build "$top/Gibbed.DwarfFortress.slnx"
runner=$(find "${NUGET_PACKAGES:-$HOME/.nuget/packages}" -path "*/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" | head -n 1)
rm -f "$top/bin/display"
Xvfb -displayfd 3 -ac -nolisten tcp -screen 0 1280x1024x24 3> "$top/bin/display" 2> "$top/bin/xvfb.log" &
xvfb=$!
trap 'kill $xvfb' EXIT
until [ -s "$top/bin/display" ]; do
	kill -0 $xvfb 2> /dev/null || { cat "$top/bin/xvfb.log" >&2; exit 1; }
	sleep 0.1
done
export DISPLAY=:$(cat "$top/bin/display") MONO_IOMAP=all LD_PRELOAD="$top/bin/standin/libopenurl.so" PATH="$top/bin/standin:$PATH"
export OPENED_URLS="$top/bin/opened-urls.txt"
mono "$runner" "$top/bin/Gibbed.DwarfFortress.Tests.dll" -noappdomain -parallel none "$@"
