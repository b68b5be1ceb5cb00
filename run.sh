#!/usr/bin/env bash
# Starts LanraTec Desktop the way a user runs it: the LanraTec API stand-in on 127.0.0.1, the
# practice software stand-in, then the program under Mono (under Xvfb when there is no display).
# LANRATEC_API_PORT picks the stand-in's port (5080 by default, the program's default ApiUrl).
set -euo pipefail
# With no display the whole script runs again under Xvfb, whose display lasts as long as the script.
if [ -z "${DISPLAY:-}" ]; then
    exec xvfb-run -a -s "-screen 0 1280x800x24" bash "$0" "$@"
fi
cd "$(dirname "$0")"
port="${LANRATEC_API_PORT:-5080}"
export FONTCONFIG_FILE="$PWD/fonts.conf"
dotnet build src/LanraTec.Desktop.csproj -nologo -v q
dotnet build stubs/LanraTecApi/LanraTecApi.csproj -nologo -v q
dotnet build stubs/PracticeSoftware/PracticeSoftware.csproj -nologo -v q

# The stand-in keeps its data in the copy beside its exe, so the shipped data.json stays as it is.
mono stubs/LanraTecApi/bin/Debug/net48/LanraTecApi.exe "$port" &
api=$!
# The practice software runs through its launcher, so its process has the name the desktop looks for.
stubs/PracticeSoftware/bin/Debug/net48/BestPractice stubs/PracticeSoftware/bin/Debug/net48/BestPractice.exe "http://127.0.0.1:$port" &
practice=$!
trap 'kill $api $practice 2>/dev/null || true' EXIT
program="$PWD/src/bin/Debug/net48/LanraTec.Desktop.exe"
mono "$program"
# An applied update starts the program again in a new process and ends this one, so the stand-ins
# stay until no program started from this folder is left.
while pgrep -f "$program" >/dev/null; do
    sleep 1
done
