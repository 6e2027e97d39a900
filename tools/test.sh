#!/usr/bin/env bash
# Installs what is missing, starts Firebird, builds every project and runs the tests (windows under Xvfb).
set -euo pipefail
cd "$(dirname "$0")/.."
bash tools/setup.sh
dotnet build ObmeVio.slnx -v q -clp:ErrorsOnly
xvfb-run -a -s "-screen 0 1280x1024x24" dotnet test tests/Tests.csproj --no-build
