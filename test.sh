#!/bin/bash
# Builds, starts a throwaway database, runs the tests on a virtual display and stops the database.
set -e
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build src/RemanentRynek.csproj
DIR=$(mktemp -d)
export REMANENT_BAZA=$(./baza.sh "$DIR/db" 54328)
trap './baza.sh "$DIR/db" stop; rm -rf "$DIR"' EXIT
xvfb-run -a dotnet test tests/RemanentRynek.Tests
