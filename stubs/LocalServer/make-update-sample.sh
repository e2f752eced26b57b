#!/bin/sh
# Makes the sample update's encrypted manifest (rendavio.bin) and its key file (data.bin) from manifest.xml with
# RendaVio's own Encryption (the manifest's format). Needs a build first (bin/RendaVio.exe); run from anywhere.
set -e
here=$(cd "$(dirname "$0")" && pwd)
bin="${BIN:-$here/../../bin}"
dir="$here/www/www.vendor.example/updates/credobiblestudysfx-v1.3.0-x86-all-lang"
work=$(mktemp -d)
cp "$dir/manifest.xml" "$work/"
cd "$work"
csharp -r:"$bin/RendaVio.exe" -r:"$bin/Evvelia.Common.Diagnostics.dll" -e '
Evvelia.Common.Utility.Encryption.CreateKeyFile("data.bin");
Evvelia.Common.Utility.Encryption.CryptXmlFile("manifest.xml", "cbs", "http://www.meldeza.com/schema",
    "//cbs:azoiccorporation/cbs:credobiblestudy", "data.bin");'
cp manifest.bin "$dir/rendavio.bin"
cp data.bin "$dir/data.bin"
cd / && rm -rf "$work"
