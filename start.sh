#!/bin/bash
# Builds and starts the program; without REMANENT_BAZA it starts a throwaway database first.
set -e
cd "$(dirname "$0")"
ROOT=$(pwd)
export MONO_IOMAP=all
dotnet build src/RemanentRynek.csproj
if [ -z "$REMANENT_BAZA" ]; then
    DIR=$(mktemp -d)
    export REMANENT_BAZA=$("$ROOT/baza.sh" "$DIR/db" 54327)
    trap '"$ROOT/baza.sh" "$DIR/db" stop; rm -rf "$DIR"' EXIT
    trap 'exit 1' INT TERM
fi
cd src/bin/Debug/net48
mono RemanentRynek.exe
