#!/usr/bin/env bash
# Builds the solution, starts the trading-server stand-in, then the client under Mono.
# Lines typed in this terminal go to the stand-in (see README); closing the client stops it.
cd "$(dirname "$0")" || exit 1
dotnet build TradingClient.slnx -v q -nologo || exit 1
export MONO_IOMAP=all
root=$PWD
# Mono's Process.Start finds "notepad.exe" / "calc.exe" in the working folder, so the
# Tools menu stand-ins go beside the client.
cp stubs/Utilities/Notepad/bin/Debug/net48/notepad.exe stubs/Utilities/Calc/bin/Debug/net48/calc.exe 001_ClientNew/bin/Debug/net48/
# A background job reads /dev/null unless told otherwise: hand the stand-in this terminal.
exec 3<&0
(cd "$root/stubs/TradingServer/bin/Debug/net48" && exec mono TradingServer.exe <&3) &
server=$!
sleep 2
(cd "$root/001_ClientNew/bin/Debug/net48" && mono SelteLor.exe)
kill $server 2>/dev/null
