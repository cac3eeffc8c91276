#!/bin/bash
# Builds every part and runs every test assembly under Mono (windows under Xvfb).
set -e
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build Melsatia.sln -nologo -v q
# the application's own language (the jobs' tasks take theirs from the settings)
export LANG=de_DE.UTF-8
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
asms=$(ls bin/Debug/*.Tests.dll)
# UART line control on pseudo-terminals for Mono's SerialPort (stubs/pty, see README)
gcc -shared -fPIC -o bin/Debug/libptyline.so stubs/pty/ptyline.c -ldl
export LD_PRELOAD=$PWD/bin/Debug/libptyline.so
set +e
# one process per assembly: Mono crashes when xunit runs a second assembly in a new AppDomain
# TEST_JOBS=n runs n assemblies at a time (default one); one that hangs gets SIGQUIT first, so Mono prints its threads
rc=0
: > /tmp/xunit.$$.log
i=0 # each assembly searches a free X display from its own number, so none connects to the last one's dying server
for a in $asms; do
  i=$((i + 1))
  while [ "$(jobs -rp | wc -l)" -ge "${TEST_JOBS:-1}" ]; do wait -n; done
  ( timeout -s QUIT -k 10 1200 xvfb-run -n $((100 + 10 * i)) -a mono "$runner" $a -noshadow -parallel none -nologo > /tmp/xunit.$$.$(basename $a).log 2>&1
    echo $? > /tmp/xunit.$$.$(basename $a).rc ) &
  sleep 2
done
wait
for a in $asms; do
  cat /tmp/xunit.$$.$(basename $a).log | tee -a /tmp/xunit.$$.log
  r=$(cat /tmp/xunit.$$.$(basename $a).rc); [ "$r" -ne 0 ] && rc=$r
  grep -q "Total:" /tmp/xunit.$$.$(basename $a).log || { echo "$(basename $a): no result"; rc=1; } # ended before its summary
  rm -f /tmp/xunit.$$.$(basename $a).*
done
set -e
python3 - /tmp/xunit.$$.log <<'PY'
import re, sys
t = f = s = 0
for l in open(sys.argv[1], errors='replace'):
    m = re.search(r'\S+\s+Total: (\d+), Errors: (\d+), Failed: (\d+), Skipped: (\d+)', l)
    if m:
        n, e, x, k = map(int, m.groups())
        t += n; f += e + x; s += k
print('%d passed, %d failed, %d skipped' % (t - f - s, f, s))
PY
rm -f /tmp/xunit.$$.log
exit $rc
