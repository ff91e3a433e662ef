#!/usr/bin/env bash
# Builds everything and runs all tests (xunit, net48 under Mono). The tests start and stop the program themselves.
set -uo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
# The code page the code was written for (Chinese, 936): Mono's Encoding.Default follows LC_CTYPE's charset (locale from
# Debian's locales; made here once, as root).
locale -a | grep -x zh_CN.gbk >/dev/null || localedef -i zh_CN -f GBK zh_CN.GBK
export LC_CTYPE=zh_CN.GBK; unset LC_ALL
dotnet build "$root/SelsaRio.slnx" -nologo -v q || exit 1
out=$(mktemp)
dotnet test "$root/tests/SelsaRio.Tests/SelsaRio.Tests.csproj" --no-build -nologo 2>&1 | tee "$out"
rc=${PIPESTATUS[0]}
sed -nE 's/.*Failed: *([0-9]+), Passed: *([0-9]+).*/\2 passed, \1 failed/p' "$out" | tail -1
rm -f "$out"
exit "$rc"
