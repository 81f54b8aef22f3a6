#!/usr/bin/env bash
# Starts the server stand-in on 127.0.0.1:8700, then the client; under xvfb-run where there is no display.
cd "$(dirname "$0")"
export MONO_IOMAP=all
mono stubs/server/bin/Debug/net48/AlletroServer.exe 8700 &
server=$!
trap 'kill $server' EXIT
sleep 2
if [ -n "${DISPLAY:-}" ]; then
    mono ALLETRO/bin/Debug/net48/ALLETRO.exe
else
    xvfb-run -a -s "-screen 0 1366x768x24" mono ALLETRO/bin/Debug/net48/ALLETRO.exe
fi
