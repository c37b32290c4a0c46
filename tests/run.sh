#!/usr/bin/env bash
# Sets the machine up (setup.sh), builds and runs every test under Mono, and ends with the line "N passed, N failed".
set -euo pipefail
cd "$(dirname "$0")/.."
export MONO_IOMAP=all

bash setup.sh

dotnet build tests/Tests.csproj -c Release -nologo -v q
bash stubs/native/build.sh tests/bin/Release/net48
runner="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
log=$(mktemp)
# In the runner's own app domain: Mono can abort while it unloads a test domain that has been a web application.
mono "$runner" tests/bin/Release/net48/BLL.Tests.dll -noshadow -nologo -appdomains denied "$@" 2>&1 | tee "$log" || true
# xunit's summary line "Total: N, Errors: E, Failed: F, Skipped: S" becomes "N passed, N failed".
python3 - "$log" <<'PY'
import re, sys
m = re.findall(r"Total: (\d+), Errors: (\d+), Failed: (\d+), Skipped: (\d+)", open(sys.argv[1]).read())
total, errors, failed, skipped = map(int, m[-1]) if m else (0, 1, 0, 0)
print("%d passed, %d failed" % (total - failed - skipped, failed + errors))
sys.exit(1 if failed + errors or not m else 0)
PY
