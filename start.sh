#!/bin/bash
# Builds and starts the program; without REMANENT_BAZA it starts a throwaway database first.
set -e
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build src/RemanentRynek.csproj
if [ -z "$REMANENT_BAZA" ]; then
    DIR=$(mktemp -d)
    export REMANENT_BAZA=$(./baza.sh "$DIR/db" 54327)
    trap './baza.sh "$DIR/db" stop; rm -rf "$DIR"' EXIT
fi
cd src/bin/Debug/net48
mono RemanentRynek.exe
