#!/bin/sh
# Starts a program of bin/ (Tools or Tweak) under Mono with the stand-ins: the stand-in game
# (started first when none runs, from a subshell so that it is no child of mono and its exit
# is seen) and the link opener. MONO_IOMAP=all lets the code's backslash path joins through.
bin=$(cd "$(dirname "$0")/../bin" && pwd)
pgrep -x dwarfort > /dev/null || ( "$bin/standin/dwarfort" > /dev/null & )
export MONO_IOMAP=all LD_PRELOAD="$bin/standin/libopenurl.so" PATH="$bin/standin:$PATH"
exec mono "$bin/Gibbed.DwarfFortress.$1.exe"
