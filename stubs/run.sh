#!/usr/bin/env bash
# Starts DCResistor as a user runs it, on the virtual cable (run it through stubs/cable.sh):
# the instrument stand-in on the cable's far end, then the program under the receive-event
# launcher. The instrument stops when the window closes. Arguments go to the instrument.
cd "$(dirname "$0")/.." || exit 1
dotnet build -nologo -v q >/dev/null || exit 1
mono stubs/Instrument/bin/Debug/net48/Instrument.exe "$@" <&0 &
instrument=$!
mono stubs/Launcher/bin/Debug/net48/Launcher.exe
kill "$instrument"
