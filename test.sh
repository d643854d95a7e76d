#!/usr/bin/env bash
# The one build-and-test command: builds the solution, starts the stand-ins the tests call
# on loopback, runs every test under a virtual display, then stops the stand-ins.
set -euo pipefail
cd "$(dirname "$0")"
pids=()
tmp=$(mktemp -d)
trap 'for p in "${pids[@]}"; do kill "$p" 2>/dev/null || true; done; rm -rf "$tmp"' EXIT
dotnet build Railway.slnx
dotnet build stubs/RailwayApi -nologo -v q
dotnet build stubs/VideoFeed/VideoFeed.csproj -nologo -v q
dotnet build stubs/SqlServer/SqlServer.csproj -nologo -v q

# The railway web API stand-in, on a free loopback port, with a copy of its data file.
cp stubs/RailwayApi/data.json "$tmp/railway-api.json"
dotnet stubs/RailwayApi/bin/Debug/net10.0/RailwayApi.dll --urls http://127.0.0.1:0 \
    --data "$tmp/railway-api.json" >"$tmp/railway-api.log" 2>&1 &
pids+=($!)
for _ in $(seq 150); do grep -q 'Now listening on' "$tmp/railway-api.log" && break; sleep 0.2; done
RAILWAY_API_URL=$(grep -o 'http://127\.0\.0\.1:[0-9]*' "$tmp/railway-api.log" | head -n 1) \
    || { cat "$tmp/railway-api.log"; exit 1; }
export RAILWAY_API_URL

# The video feed stand-in on a free loopback port; tests read VIDEO_FEED_URL.
VIDEO_FEED_PORT=$(python3 -c 'import socket; s=socket.socket(); s.bind(("127.0.0.1",0)); print(s.getsockname()[1])')
dotnet stubs/VideoFeed/bin/Debug/net10.0/VideoFeed.dll --urls "http://127.0.0.1:$VIDEO_FEED_PORT" --data stubs/VideoFeed/videos.json >/dev/null & pids+=($!)
export VIDEO_FEED_URL="http://127.0.0.1:$VIDEO_FEED_PORT"
for _ in $(seq 100); do (exec 3<>"/dev/tcp/127.0.0.1/$VIDEO_FEED_PORT") 2>/dev/null && break; sleep 0.1; done

# SQL Server stand-in for Railway.Data on 127.0.0.1:1433, where its connection string
# (Data Source=localhost, default port) leads. The test of a repository with no server
# answering runs before it starts.
if (exec 3<>/dev/tcp/127.0.0.1/1433) 2>/dev/null; then
    echo "test.sh: 127.0.0.1:1433 is taken; the SQL Server stand-in (stubs/SqlServer) needs it" >&2
    exit 1
fi
dotnet test Railway.slnx --no-build --filter "SqlServer=none"
dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll >"$tmp/sqlserver.log" 2>&1 &
pids+=($!)
until grep -q listening "$tmp/sqlserver.log"; do
    kill -0 "${pids[-1]}" 2>/dev/null || { cat "$tmp/sqlserver.log" >&2; exit 1; }
    sleep 0.2
done

xvfb-run -a dotnet test Railway.slnx --no-build --filter "SqlServer!=none" "$@"
