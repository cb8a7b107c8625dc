#!/usr/bin/env bash
# Builds the whole solution and runs the tests under Mono: bash tests/run.sh
set -euo pipefail
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
# without a sound card Mono's SoundPlayer never ends (DDKTTX's alert spins a thread): ALSA's null device takes the sound
if [ ! -e /dev/snd ]; then
    printf 'pcm.!default { type null }\n' > /tmp/renrafen-asound.conf
    export ALSA_CONFIG_PATH=/usr/share/alsa/alsa.conf:/tmp/renrafen-asound.conf
fi
dotnet build RenrafenToolBox.sln -nologo -v q -clp:ErrorsOnly
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48*/xunit.console.exe | head -n 1)
mono "$runner" tests/RenrafenToolBox.Tests/bin/Debug/net48/RenrafenToolBox.Tests.dll -noshadow -parallel none "$@"
