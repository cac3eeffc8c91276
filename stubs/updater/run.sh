#!/bin/sh
# Starts the updater (bin/Debug/DorvoVan.exe) under Mono with the stand-ins of this folder: a scratch folder holds
# Mono's registry (MONO_REGISTRY_PATH) whose uninstall key names an installation folder with the uninstaller
# stand-in, the temp folder (TMPDIR) for the log and pid files, and a copy of the setup stand-in as the downloaded
# setup; explorer.exe is found on the PATH.
# Usage: stubs/updater/run.sh [culture]   e.g. de-DE. Without a culture the updater gets one argument and refuses.
set -e
here="$(cd "$(dirname "$0")" && pwd)"
root="$(cd "$here/../.." && pwd)"
[ -f "$root/bin/Debug/DorvoVan.exe" ] || dotnet build "$root/011_DorvoVan/DorvoVan.csproj" -c Debug -nologo -v q
scratch="$(mktemp -d)"
install="$scratch/Melsatia Thermo Test"
key="$scratch/registry/LocalMachine/software/microsoft/windows/currentversion/uninstall/melsatia thermo test 3.5"
mkdir -p "$install" "$key" "$scratch/tmp"
echo "<values><value name=\"InstallLocation\" type=\"string\">$install</value></values>" > "$key/values.xml"
cp "$here/Uninstall.exe" "$here/setup.exe" "$scratch/"
mv "$scratch/Uninstall.exe" "$install/"
echo "Scratch folder: $scratch"
MONO_REGISTRY_PATH="$scratch/registry" TMPDIR="$scratch/tmp" PATH="$here:$PATH" \
  mono "$root/bin/Debug/DorvoVan.exe" "$scratch/setup.exe" "$@"
