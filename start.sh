#!/usr/bin/env bash
# Starts NorleVio on this machine as its users start it: builds it, starts the stand-in archive
# server on 127.0.0.1:8531 (unless one answers there), an Xvfb display when none is set, puts the
# explorer.exe stand-in on PATH, then runs NorleVio.exe under Mono with the given mode flag
# (none, /no-interface or /invisible).
set -e
cd "$(dirname "$0")"
dotnet build src -nologo -v q >/dev/null
dotnet build stubs/NorleVioServer -nologo -v q >/dev/null
if ! (exec 3<>/dev/tcp/127.0.0.1/8531) 2>/dev/null; then
  (cd stubs/NorleVioServer/bin/Debug/net48 && exec mono NorleVioServer.exe 8531 >>server.log 2>&1 &)
  sleep 2
fi
if [ -z "${DISPLAY:-}" ]; then
  Xvfb :57 -screen 0 1280x900x24 >/dev/null 2>&1 &
  export DISPLAY=:57
  sleep 1
fi
export PATH="$PWD/stubs/explorer:$PATH"
cd src/bin/Debug/net48
MONO_IOMAP=all exec mono NorleVio.exe "$@"
