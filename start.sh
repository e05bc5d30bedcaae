#!/usr/bin/env bash
# Builds and starts the client and the server stand-in; the server's console (commands: help) stays in this terminal.
set -e
cd "$(dirname "$0")"
dotnet build stubs/Server/Server.csproj -nologo -v q
dotnet build src/Client.csproj -nologo -v q
export MONO_IOMAP=all
(cd src/bin/Debug/net48 && exec mono Client.exe) &
CLIENT=$!
trap 'kill $CLIENT 2>/dev/null || true' EXIT
cd stubs/Server/bin/Debug/net48 && mono Server.exe
