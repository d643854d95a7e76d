#!/usr/bin/env bash
# The one build-and-test command: builds the solution, starts the stand-ins the tests call
# on loopback, runs every test under a virtual display, then stops the stand-ins.
set -euo pipefail
cd "$(dirname "$0")"
pids=()
tmp=$(mktemp -d)
trap 'for p in "${pids[@]}"; do kill "$p" 2>/dev/null || true; done; rm -rf "$tmp"' EXIT

# The railway web API stand-in, on a free loopback port, with a copy of its data file.
dotnet build stubs/RailwayApi -nologo -v q
cp stubs/RailwayApi/data.json "$tmp/railway-api.json"
dotnet stubs/RailwayApi/bin/Debug/net10.0/RailwayApi.dll --urls http://127.0.0.1:0 \
    --data "$tmp/railway-api.json" >"$tmp/railway-api.log" 2>&1 &
pids+=($!)
for _ in $(seq 150); do grep -q 'Now listening on' "$tmp/railway-api.log" && break; sleep 0.2; done
RAILWAY_API_URL=$(grep -o 'http://127\.0\.0\.1:[0-9]*' "$tmp/railway-api.log" | head -n 1) \
    || { cat "$tmp/railway-api.log"; exit 1; }
export RAILWAY_API_URL

xvfb-run -a dotnet test Railway.slnx "$@"
