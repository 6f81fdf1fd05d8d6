#!/bin/sh
pass=0
fail=0
check()
{
	if [ "$1" = 0 ]; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAIL: $2"; fi
}
expected=$(printf 'Default Domain Controllers Policy\t\\\\example.test\\SysVol\\{6AC1786C}\nDefault Domain Policy\t\\\\example.test\\SysVol\\{31B2F340}')
[ "$(dotnet run -- example.test)" = "$expected" ]
check $? "example.test lists its two GPOs sorted"
dotnet run -- nosuch.test
[ $? = 1 ]
check $? "nosuch.test exits 1"
echo "$pass passed, $fail failed"
[ "$fail" = 0 ]
