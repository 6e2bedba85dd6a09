#!/usr/bin/env bash
# Builds the module, its native stand-in and the tests, installing the 32-bit runtime when it is
# missing, then runs the tests; "bash run.sh example" runs the host example instead.
set -euo pipefail
cd "$(dirname "$0")"
MONO32=${MONO32:-/opt/mono32}
if [ ! -x "$MONO32/root/usr/bin/mono-sgen" ] || [ ! -d /usr/lib/mono/4.5 ] || ! gcc -m32 -E -x c /dev/null >/dev/null 2>&1; then
    dpkg --add-architecture i386
    apt-get update -q
    apt-get install -y -q --no-install-recommends mono-runtime libmono-cil-dev libc6:i386 libgssapi-krb5-2:i386 gcc-multilib
    mkdir -p "$MONO32" && (cd "$MONO32" && apt-get download mono-runtime-sgen:i386 mono-runtime-common:i386 &&
        for f in *.deb; do dpkg -x "$f" root; done && ln -sfn /usr/lib/mono root/usr/lib/mono)
fi
mono32() { "$MONO32/root/usr/bin/mono-sgen" --config "$MONO32/root/etc/mono/config" "$@"; }
if [ "${1:-}" = example ]; then
    dotnet build -nologo -v q example/Example.csproj -o out
    gcc -m32 -shared -fPIC -O2 -fno-builtin -o out/libModule1Native.so stubs/*.c
    mono32 out/Example.exe
else
    dotnet build -nologo -v q tests/Tests.csproj -o out
    gcc -m32 -shared -fPIC -O2 -fno-builtin -o out/libModule1Native.so stubs/*.c
    mono32 "${NUGET_PACKAGES:-$HOME/.nuget/packages}/nunit.consolerunner/3.16.3/tools/nunit3-console.exe" out/Tests.dll --inprocess --noresult
fi
