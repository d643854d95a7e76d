#!/usr/bin/env bash
# The one build-and-test command: builds the solution, starts the stand-ins the tests call
# on loopback, runs every test under a virtual display, then stops the stand-ins.
set -euo pipefail
cd "$(dirname "$0")"
pids=()
trap 'for p in "${pids[@]}"; do kill "$p" 2>/dev/null || true; done' EXIT
xvfb-run -a dotnet test Railway.slnx "$@"
