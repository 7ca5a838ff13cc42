#!/usr/bin/env bash
# Builds the stand-ins in stubs/ (desktop/libuser32.so, which the tests and the example copy beside
# Win32Wrapper.dll, and SqlServer) and starts the SQL Server one in the background on 127.0.0.1:11433
# (database SqlServer/THM.db, made from DAL/THM.sql when missing); returns once it listens.
set -e
cd "$(dirname "$0")"
gcc -shared -fPIC -O2 -o desktop/libuser32.so desktop/user32.c -l:libgdiplus.so.0
dotnet build -v q -nologo SqlServer
listens() { (exec 3<>/dev/tcp/127.0.0.1/11433) 2>/dev/null; }
if ! listens; then
  nohup dotnet SqlServer/bin/Debug/net10.0/SqlServer.dll 11433 SqlServer/THM.db ../DAL/THM.sql > SqlServer/server.log 2>&1 &
fi
for i in $(seq 100); do listens && exit 0; sleep 0.2; done
echo "the SQL Server stand-in did not start: see stubs/SqlServer/server.log" >&2
exit 1
