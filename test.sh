#!/usr/bin/env bash
# Checks each job on a catalog for the SSRS stand-in.
cd "$(dirname "$0")" && dotnet build -v q || exit 1
dll=$PWD/bin/Debug/net10.0/Dordaren.SsrsUtility.dll
cd "$(mktemp -d)" && trap 'rm -rf "$PWD"' EXIT
export SSRS_CATALOG=catalog
mkdir -p out catalog/HR 'catalog/Sales/Archive 2019'
for f in Orders 'Stock Levels' 'Archive 2019/Old'; do echo "<Report>$f</Report>" > "catalog/Sales/$f.rdl"; done
pass=0 fail=0
check() { if [ "$2" = "$3" ]; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAILED: $1"; fi; }
check usage "$(dotnet "$dll" | grep -E 'listfolders|export')" "$(printf '\tlistfolders\n\texport')"
check listfolders "$(dotnet "$dll" listfolders reportsrv01 | sort)" "$(printf '/HR\n/Sales\n/Sales/Archive 2019')"
dotnet "$dll" export reportsrv01 /Sales out > /dev/null
check export "$(cd out && ls && cat *)" "$(cd catalog/Sales && ls *.rdl && cat *.rdl)"
check 'missing argument' "$(dotnet "$dll" export reportsrv01 /Sales)" 'Usage: export SERVER FOLDER TARGETPATH'
echo "$pass passed, $fail failed"
[ $fail = 0 ]
