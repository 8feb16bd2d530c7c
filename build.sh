#!/usr/bin/env bash
# Installs the Debian packages the site needs (Mono, its FastCGI server, nginx) when missing,
# then builds the site into src/bin.
set -euo pipefail
cd "$(dirname "$0")"
missing=()
for package in mono-complete mono-fastcgi-server4 nginx-light; do
    dpkg -s "$package" >/dev/null 2>&1 || missing+=("$package")
done
if [ ${#missing[@]} -gt 0 ]; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y "${missing[@]}"
fi
dotnet build src/PROJETO.csproj -nologo -v q
