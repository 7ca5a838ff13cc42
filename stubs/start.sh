#!/usr/bin/env bash
# Builds the stand-ins in stubs/ and starts the SQL Server one in the background on 127.0.0.1:11433
# (database stubs/SqlServer/THM.db, made from 001_DAL/THM.sql when missing); returns once it listens.
set -e
cd "$(dirname "$0")"
dotnet build -v q -nologo SqlServer
listens() { (exec 3<>/dev/tcp/127.0.0.1/11433) 2>/dev/null; }
if ! listens; then
  nohup dotnet SqlServer/bin/Debug/net10.0/SqlServer.dll 11433 SqlServer/THM.db ../001_DAL/THM.sql > SqlServer/server.log 2>&1 &
fi
for i in $(seq 100); do listens && exit 0; sleep 0.2; done
echo "the SQL Server stand-in did not start: see stubs/SqlServer/server.log" >&2
exit 1
