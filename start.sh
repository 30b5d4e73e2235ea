#!/usr/bin/env bash
# Builds and starts the tray program SELDATRA.exe under Mono (in Xvfb when there is no display), on the
# offline detection service: installs its machine configuration (where there is none yet) and demo data,
# and seeds the Mono registry with the HKCU Run key that every Windows user has.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build 019_SELDATRA/SELDATRA.csproj -c Release -nologo -v q
machine=/usr/share/Lorsatro/SELDATRA   # CommonApplicationData\Lorsatro\SELDATRA under Mono
mkdir -p "$machine/demo"
[ -e "$machine/SELDATRA.config" ] || cp 004_LorsatroSELDATRADetection/demo/SELDATRA.config "$machine/"
cp -r 004_LorsatroSELDATRADetection/demo/entities 004_LorsatroSELDATRADetection/demo/files "$machine/demo/"
export MONO_IOMAP=all
# UPDATE_FEEDS=<folder>: the update server stand-in serves that folder's feeds at the address that the
# updater's FenvoVik.exe.config names, while the program runs.
if [ -n "${UPDATE_FEEDS:-}" ]; then
  dotnet build stubs/UpdateServer/UpdateServer.csproj -c Release -nologo -v q
  url=$(grep -o 'updateServerUrl="[^"]*"' 019_SELDATRA/bin/Release/FenvoVik.exe.config | cut -d'"' -f2)
  mono stubs/UpdateServer/bin/Release/UpdateServer.exe "$UPDATE_FEEDS" "$url" &
  server=$!
  trap 'kill $server' EXIT
fi
mkdir -p "$HOME/.mono/registry/CurrentUser/software/microsoft/windows/currentversion/run"   # HKCU under Mono
cmd=(mono 019_SELDATRA/bin/Release/SELDATRA.exe)
if [ -z "${DISPLAY:-}" ]; then
  xvfb-run -a -s "-screen 0 1024x768x24" "${cmd[@]}"
else
  "${cmd[@]}"
fi
