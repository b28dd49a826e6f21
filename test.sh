#!/bin/sh
# Builds the program and runs it with stubs/ first on PATH; compares what the msiexec stand-in printed.
dotnet build src || exit 1
PATH="$PWD/stubs:$PATH"
passed=0
failed=0

check() # name, expected lines, arguments
{
    name=$1
    want=$2
    shift 2
    got=$(src/bin/Debug/net10.0/CodeUpdaterUninstall "$@")
    if [ "$got" = "$want" ]; then
        passed=$((passed + 1))
    else
        failed=$((failed + 1))
        printf 'FAIL %s:\n%s\n' "$name" "$got"
    fi
}

check "in order" 'msiexec /x {A}
msiexec /x {B}' /u={A} /u={B}
check "rules" 'msiexec /x {A}
msiexec /x {B}
msiexec /x C:\Setup\a=b.msi' /U={A} '/u="{B}"' '/u=C:\Setup\a=b.msi' /u /x=y

printf '%s passed, %s failed\n' "$passed" "$failed"
[ "$failed" -eq 0 ]
