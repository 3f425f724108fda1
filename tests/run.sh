#!/bin/bash
# UpdateBazaar's three jobs against the stand-in forge and Bazaar.
cd "$(dirname "$0")/.." && root=$PWD
dotnet build src/UpdateBazaar >/dev/null || exit 1
tmp=$(mktemp -d) && cp -r stubs/repos $tmp && repo=$tmp/repos/exampleuser
mcs -out:$repo/Bazaar-PC-/Bazaar.exe stubs/Bazaar.cs
python3 stubs/forge.py $tmp/repos 8089 2>/dev/null & trap "kill $!; rm -rf $tmp" EXIT
until (: >/dev/tcp/127.0.0.1/8089) 2>/dev/null; do sleep 0.2; done
mkdir $tmp/app && cd $tmp/app && pass=0 fail=0
run() { out=$(mono $root/src/UpdateBazaar/bin/Debug/net48/UpdateBazaar.exe http://127.0.0.1:8089); }
check() { if [ $? = 0 ]; then pass=$((pass+1)); else fail=$((fail+1)); echo "FAIL: $1"; fi; }

touch $repo/VersionBazaar/1.2.0.4; run
[ $? = 0 ] && [ "$out" = "New Update Check: Not Found" ] && [ -z "$(ls)" ]
check "no update"
rm $repo/VersionBazaar/1.2.0.4; run
[ "$out" = "$(printf 'New Update Check: Good\nDownload...\nDone\nBazaar started')" ] && diff -r . $repo/Bazaar-PC-
check "update"
touch $repo/VersionBazaar/1.2.0.4; echo new >>$repo/Bazaar-PC-/App.exe; run
[[ $out == *"Not Found"*"Bazaar started" ]] && ! cmp -s App.exe $repo/Bazaar-PC-/App.exe
check "start without update"
echo "$pass passed, $fail failed"
[ $fail = 0 ]
