#!/bin/sh
# Builds the program and runs it with a slow msiexec first on PATH, which sleeps as an uninstall takes time
# and then runs the stand-in in stubs/; compares what that printed by the time the program ended.
dotnet build src || exit 1
tmp=$(mktemp -d)
trap 'rm -rf "$tmp"' EXIT
cat > "$tmp/\\msiexec.exe" <<EOF
#!/bin/sh
sleep 1
exec "$PWD/stubs/\\msiexec.exe" "\$@"
EOF
chmod +x "$tmp/\\msiexec.exe"
PATH="$tmp:$PATH"
passed=0
failed=0

check() # name, expected lines, arguments
{
    name=$1
    want=$2
    shift 2
    src/bin/Debug/net10.0/CodeUpdaterUninstall "$@" > "$tmp/out"
    got=$(cat "$tmp/out")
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
