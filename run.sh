#!/usr/bin/env bash
# Starts Pjpg under Mono with the stand-ins of stubs/ (under Xvfb when there is no display).
# Arguments go to Pjpg.exe as they are: a picture, an archive or folders (see README).
set -e
here=$(cd "$(dirname "$0")" && pwd)
bash "$here/stubs/build.sh" >/dev/null
dotnet build -v q -nologo "$here/src/Pjpg" >/dev/null
# Form1 roots its tree at the Desktop folder, which must exist.
mkdir -p "$(xdg-user-dir DESKTOP 2>/dev/null || echo "$HOME/Desktop")"
export PATH="$here/stubs:$PATH"
export LD_LIBRARY_PATH="$here/stubs/build${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
exe="$here/src/Pjpg/bin/Debug/net48/Pjpg.exe"
if [ -z "${DISPLAY:-}" ]; then
	exec xvfb-run -a -s "-screen 0 1280x1024x24" mono "$exe" "$@"
fi
exec mono "$exe" "$@"
