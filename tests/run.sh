#!/bin/sh
# Builds everything, then runs all tests under Mono and Xvfb with the stand-ins from stubs/.
set -e
top=$(cd "$(dirname "$0")/.." && pwd)
dotnet build "$top/Gibbed.DwarfFortress.slnx"
runner=$(find "${NUGET_PACKAGES:-$HOME/.nuget/packages}" -path "*/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" | head -n 1)
export MONO_IOMAP=all LD_PRELOAD="$top/bin/standin/libopenurl.so" PATH="$top/bin/standin:$PATH"
export OPENED_URLS="$top/bin/opened-urls.txt"
xvfb-run -a mono "$runner" "$top/bin/Gibbed.DwarfFortress.Tests.dll" -noappdomain -parallel none "$@"
