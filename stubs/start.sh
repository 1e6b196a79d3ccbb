#!/usr/bin/env bash
# Builds the program and starts it with its stand-ins: the SQL Server stand-in on 127.0.0.1,14330
# (login Administrator / Geheim-1, the program's default user; sample vault database "Tresor1" and an empty "Variablen") and the PDM
# client stand-in fed by stubs/EPDM/sample-vault.xml (or the file named by EPDM_DATA).
set -eu
cd "$(dirname "$0")/.."
dotnet build tests/Tests.csproj -nologo -v quiet
data=${PDM_STAND_IN_DATA:-$HOME/.pdm-stand-in}
mkdir -p "$data"
[ -f "$data/Tresor1.db" ] || python3 -c 'import sqlite3, sys; sqlite3.connect(sys.argv[1]).executescript(open(sys.argv[2]).read())' "$data/Tresor1.db" stubs/SqlServer/sample-vault.sql
[ -f "$data/Variablen.db" ] || : > "$data/Variablen.db"
mono bin/SqlServerStub.exe 14330 "$data" Administrator Geheim-1 &
server=$!
trap 'kill $server' EXIT
export EPDM_DATA=${EPDM_DATA:-$PWD/stubs/EPDM/sample-vault.xml}
MONO_IOMAP=all mono bin/PdmTools.exe
