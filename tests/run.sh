#!/usr/bin/env bash
# Builds, starts the app with the README's command, runs the tests against it, then stops it.
set -eu
cd "$(dirname "$0")/.."
dotnet build
port=${PORT:-8085}
bash 002_TestApp/serve.sh "$port" > "${TMPDIR:-/tmp}/prisavel-serve.log" 2>&1 &
server=$!
trap 'kill $server 2>/dev/null; wait $server 2>/dev/null || true' EXIT
# The first request starts Mono's ASP.NET and compiles the page; wait until it answers.
for i in $(seq 120); do
    curl -sf -o /dev/null "http://127.0.0.1:$port/JQuerySliderPage.aspx" && break
    sleep 1
done
APP_URL="http://127.0.0.1:$port" node --test tests/
