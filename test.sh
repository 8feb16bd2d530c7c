#!/usr/bin/env bash
# Installs and builds as build.sh does, serves a copy of the site (with a new database) on a
# free loopback port, runs the tests under Mono against it, then stops the site. Fails when a
# test fails.
set -euo pipefail
cd "$(dirname "$0")"
./build.sh
dotnet build tests/PraOnde.Tests.csproj -nologo -v q
site=$(mktemp -d)
cp -r src/. "$site"
rm -f "$site"/App_Data/*.db
port=$(python3 -c 'import socket; s = socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')
./serve.sh "$site" "$port" > "$site.log" 2>&1 &
server=$!
trap 'kill $server; wait $server || true; rm -rf "$site" "$site.log"' EXIT
for _ in $(seq 120); do
    curl -sf -o /dev/null "http://127.0.0.1:$port/Pages/BlankPage.aspx" && break
    sleep 1
done
packages=$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')
set +e
PRAONDE_URL="http://127.0.0.1:$port/" mono "$packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe" \
    tests/bin/PraOnde.Tests.dll -noshadow | tee "$site.out"
status=${PIPESTATUS[0]}
set -e
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\).*/\1 \2 \3/p' "$site.out" | tail -n 1 |
    awk '{ print $1 - $3 " passed, " $3 + $2 " failed" }'
rm -f "$site.out"
exit "$status"
