#!/usr/bin/env bash
# Builds every project of SELDATRA.sln and runs all the tests under Mono (with Xvfb for the forms).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build SELDATRA.sln -c Release -nologo -v q
export MONO_IOMAP=all
export MONO_REGISTRY_PATH="${MONO_REGISTRY_PATH:-$PWD/.tmp/registry}"
mkdir -p "$MONO_REGISTRY_PATH"
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
cmd=(mono "$runner" tests/bin/Release/Tests.dll -parallel none -noshadow)
if [ -z "${DISPLAY:-}" ] && command -v xvfb-run >/dev/null; then
  xvfb-run -a "${cmd[@]}"
else
  "${cmd[@]}"
fi
