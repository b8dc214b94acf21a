#!/usr/bin/env bash
# Builds the stand-ins in stubs/, every project of the solution, then runs all tests under Mono.
set -eu
cd "$(dirname "$0")"
gcc -shared -fPIC -O2 -o stubs/libkernel32.so stubs/kernel32.c
gcc -shared -fPIC -O2 -o stubs/Brirarel/ETDApi.dll stubs/Brirarel/ETDApi.c
dotnet build GamingLaptop.sln -c Release -nologo -v q
mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe" tests/bin/Release/net48/Tests.dll
