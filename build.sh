#!/usr/bin/env bash
# Builds every project of SELDATRA.sln and runs all the tests under Mono (with Xvfb for the forms).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build SELDATRA.sln -c Release -nologo -v q
export MONO_IOMAP=all
export MONO_REGISTRY_PATH="${MONO_REGISTRY_PATH:-$PWD/.tmp/registry}"
mkdir -p "$MONO_REGISTRY_PATH"
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
run() {
  if [ -z "${DISPLAY:-}" ] && command -v xvfb-run >/dev/null; then xvfb-run -a "$@"; else "$@"; fi
}
# The document viewers' tests run in a process of their own: under Mono, a window scrolled while another UI
# thread (the alerts', started by the other tests' Unlock) pumps the same X connection can wait forever.
viewers=Tests.ProcessingUI.ViewerTests
rc=0
run mono "$runner" tests/bin/Release/Tests.dll -parallel none -noshadow -noclass "$viewers" || rc=1
run mono "$runner" tests/bin/Release/Tests.dll -parallel none -noshadow -class "$viewers" || rc=1
exit $rc
