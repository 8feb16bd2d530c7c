#!/usr/bin/env bash
# Builds the site and serves it at http://127.0.0.1:${PORT:-8080}/Default.aspx until stopped.
set -euo pipefail
cd "$(dirname "$0")"
./build.sh
exec ./serve.sh src "${PORT:-8080}"
