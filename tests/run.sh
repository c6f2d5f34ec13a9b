#!/usr/bin/env bash
# Builds GoToAdobe, runs it under Mono once per case with DMI_ID_DIR pointing at SMBIOS files
# written here, and checks the page that it asks for in Mono's process trace.
set -u
cd "$(dirname "$0")/.."
dotnet build src/GoToAdobe.csproj -nologo -v q || exit 1
exe=src/bin/Debug/net48/GoToAdobe.exe
ok=https://vendor.example/products_app/dl/adobecc/dgtbm848sup2.html
ng=https://vendor.example/products_app/dl/adobecc/error.html
dmi=$(mktemp -d)
trap 'rm -rf "$dmi"' EXIT
passed=0
failed=0

# check CASE VERSION SERIAL PAGE [ARGS...]
check() {
    printf '%s\n' "$2" > "$dmi/product_version"
    printf '%s\n' "$3" > "$dmi/product_serial"
    page=$(DMI_ID_DIR=$dmi MONO_LOG_LEVEL=debug MONO_LOG_MASK=io-layer-process mono "$exe" "${@:5}" 2> /dev/null |
        sed -n "s/^Mono: process_create: Couldn't find executable //p")
    if [ "$page" = "$4" ]; then
        passed=$((passed + 1))
    else
        failed=$((failed + 1))
        echo "FAIL $1: asked for '$page', expected '$4'"
    fi
}

check "free list, model cleaned" "P1F8PPBS, Rev.A" SN-0001 "$ok?model=P1F8PPBS&SerialNo=SN-0001"
check "Premium list" "A69EV7U23LL1" SN-0002 "$ok?model=A69EV7U23LL1&SerialNo=SN-0002"
check "on neither list" "X1Y2Z3" SN-0003 "$ng"
check "-dmi names the model" "X1Y2Z3" SN-0004 "$ok?model=W6RZHW7BAL&SerialNo=SN-0004" -dmi W6RZHW7BAL
check "-DMI without a model is ignored" "P1V6PPBB" SN-0005 "$ok?model=P1V6PPBB&SerialNo=SN-0005" -DMI

echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ]
