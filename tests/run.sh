#!/usr/bin/env bash
# Builds the whole solution and runs the tests under Mono: bash tests/run.sh
set -euo pipefail
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
dotnet build RenrafenToolBox.sln -nologo -v q -clp:ErrorsOnly
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48*/xunit.console.exe | head -n 1)
mono "$runner" tests/RenrafenToolBox.Tests/bin/Debug/net48/RenrafenToolBox.Tests.dll -noshadow -parallel none "$@"
