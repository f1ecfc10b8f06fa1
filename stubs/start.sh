#!/bin/sh
# Starts the updater against the stand-ins: Python's http.server serves stubs/server on 127.0.0.1:8000 as the
# update server, and run/ is laid out as the updated program's folder (update.exe with its build output,
# the sample UpFileList.xml and the RunExe stand-in app.sh). Needs a display (or run it under xvfb-run -a).
set -e
cd "$(dirname "$0")/.."
dotnet build src/update.csproj
mkdir -p run
cp src/bin/Debug/net48/* stubs/UpFileList.xml stubs/app.sh run/
python3 -m http.server 8000 --bind 127.0.0.1 --directory stubs/server &
server=$!
trap 'kill $server' EXIT
sleep 1
cd run
MONO_IOMAP=all mono update.exe
