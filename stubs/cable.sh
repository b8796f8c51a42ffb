#!/usr/bin/env bash
# Stand-in for the serial cable between the PC and the instrument (virtual cable).
# socat joins two ptys: the program's end is linked at /dev/ttyS20 (listed by
# SerialPort.GetPortNames()), the instrument's end at /tmp/dcresistor-instrument.
# Runs the command given to it with ptyioctl.so preloaded, then stops socat.
# Usage: stubs/cable.sh COMMAND [ARGS...]
set -u
here=$(cd "$(dirname "$0")" && pwd)
lib="$here/ptyioctl.so"
if [ ! -f "$lib" ]; then
    gcc -shared -fPIC -O2 -o "$lib" "$here/ptyioctl.c" -ldl || exit 1
fi
rm -f /dev/ttyS20 /tmp/dcresistor-instrument
socat pty,raw,echo=0,link=/dev/ttyS20 pty,raw,echo=0,link=/tmp/dcresistor-instrument &
socat_pid=$!
for _ in $(seq 50); do
    [ -e /dev/ttyS20 ] && [ -e /tmp/dcresistor-instrument ] && break
    sleep 0.1
done
LD_PRELOAD="$lib${LD_PRELOAD:+:$LD_PRELOAD}" "$@"
rc=$?
kill "$socat_pid" 2>/dev/null
wait "$socat_pid" 2>/dev/null
exit $rc
