#!/bin/bash
# Builds the program and starts it in run/, its working folder: the database LEDMobil_DB (made from
# 011_LorriNo/data/LEDMobil_DB.sql when missing) and the print layouts (.led, copied when missing).
# The program writes numbers into SQL text, so it runs with LANG=C.UTF-8 ("." as decimal separator).
# The stand-in servers (README) run beside it: the sync web service on 127.0.0.1:5663 and the map service on
# 127.0.0.1:5664, the addresses of the shipped WSURL and HARITASUNUCU settings; they stop when the program ends.
# On a machine without a screen: xvfb-run -a ./start.sh
set -e
cd "$(dirname "$0")"
dotnet build LorriNo.csproj -nologo -v q -o run
dotnet build stubs/SyncServer/SyncServer.csproj -nologo -v q -o run/sync
dotnet build stubs/MapServer/MapServer.csproj -nologo -v q -o run/map
cd run
if [ ! -f LEDMobil_DB ]; then sqlite3 LEDMobil_DB < ../011_LorriNo/data/LEDMobil_DB.sql; fi
for f in ../011_LorriNo/data/*.led; do
  if [ ! -f "$(basename "$f")" ]; then cp "$f" .; fi
done
(cd sync && exec mono SyncServer.exe 5663 SyncServer.db ../../011_LorriNo/data/LEDMobil_DB.sql) &
SYNC=$!
(cd map && exec mono MapServer.exe 5664) &
MAP=$!
trap 'kill $SYNC $MAP 2>/dev/null' EXIT
LANG=C.UTF-8 MONO_IOMAP=all mono LorriNo.exe
