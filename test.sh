#!/usr/bin/env bash
# The one build-and-test command: builds the solution, starts the stand-ins the tests call
# on loopback, runs every test under a virtual display, then stops the stand-ins.
set -euo pipefail
cd "$(dirname "$0")"
pids=()
trap 'for p in "${pids[@]}"; do kill "$p" 2>/dev/null || true; done' EXIT
dotnet build Railway.slnx
dotnet build stubs/SqlServer/SqlServer.csproj

# SQL Server stand-in for 008_RailwayData on 127.0.0.1:1433, where its connection string
# (Data Source=localhost, default port) leads. The test of a repository with no server
# answering runs before it starts.
if (exec 3<>/dev/tcp/127.0.0.1/1433) 2>/dev/null; then
    echo "test.sh: 127.0.0.1:1433 is taken; the SQL Server stand-in (stubs/SqlServer) needs it" >&2
    exit 1
fi
dotnet test Railway.slnx --no-build --filter "SqlServer=none"
sqllog=$(mktemp)
dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll >"$sqllog" 2>&1 &
pids+=($!)
until grep -q listening "$sqllog"; do
    kill -0 "${pids[-1]}" 2>/dev/null || { cat "$sqllog" >&2; exit 1; }
    sleep 0.2
done

xvfb-run -a dotnet test Railway.slnx --no-build --filter "SqlServer!=none" "$@"
