#!/usr/bin/env bash
# Builds all four parts and the stand-ins, starts what the tests use (Xvfb, a throwaway MariaDB on
# 127.0.0.1), then runs every test project. Usage: bash tests/run.sh
set -u
root=$(cd "$(dirname "$0")/.." && pwd)
cd "$root"
tmp="$root/.tmp"; mkdir -p "$tmp"
export MONO_IOMAP=all no_proxy=127.0.0.1

# Windows API and device stand-in (stubs/win32), built with gcc.
[ -f stubs/win32/build.sh ] && bash stubs/win32/build.sh

# A display for the forms.
if [ -z "${DISPLAY:-}" ]; then
    Xvfb :77 -screen 0 1600x1200x24 -nolisten tcp >"$tmp/xvfb.log" 2>&1 &
    xvfb=$!; export DISPLAY=:77
fi

# A throwaway MariaDB for 003_TSLLibrary, on 127.0.0.1 only.
db="$tmp/mariadb"; rm -rf "$db"; mkdir -p "$db"
mariadb-install-db --no-defaults --datadir="$db/data" --auth-root-authentication-method=socket --user="$(id -un)" >"$tmp/mariadb-install.log" 2>&1
mariadbd --no-defaults --datadir="$db/data" --socket="$db/sock" --port=3399 --bind-address=127.0.0.1 \
    --pid-file="$db/pid" --user="$(id -un)" --skip-log-bin >"$tmp/mariadb.log" 2>&1 &
mariadb=$!
for i in $(seq 60); do mariadb --no-defaults -S "$db/sock" -uroot -e 'SELECT 1' >/dev/null 2>&1 && break; sleep 0.5; done
mariadb --no-defaults -S "$db/sock" -uroot -e "CREATE DATABASE TSL CHARACTER SET utf8mb4; CREATE USER 'tsl'@'127.0.0.1' IDENTIFIED BY 'tsl'; GRANT ALL ON TSL.* TO 'tsl'@'127.0.0.1';"
[ -f 003_TSLLibrary/src/TSL.sql ] && mariadb --no-defaults -S "$db/sock" -uroot TSL < 003_TSLLibrary/src/TSL.sql
export TSL_CONNECTION="Server=127.0.0.1;Port=3399;Uid=tsl;Pwd=tsl;Database=TSL"

# The tests run with the stand-in loaded, and with their own per-user settings and configuration.
stub="$root/stubs/win32/out"
export XDG_CONFIG_HOME="$tmp/config" XDG_DATA_HOME="$tmp/data"; rm -rf "$XDG_CONFIG_HOME" "$XDG_DATA_HOME"
# The update check at start asks this machine (a closed port), not the default host.
mkdir -p "$XDG_CONFIG_HOME/TelnoNia"
printf '<TelnoNiaUpdate>\n<host>http://127.0.0.1:9/</host>\n<directory>VelvirexUpdater</directory>\n</TelnoNiaUpdate>\n' > "$XDG_CONFIG_HOME/TelnoNia/TelnoNiaUpdate.xml"
{ dotnet build Rotator.slnx &&
  LD_PRELOAD="$stub/libwin32stub.so" LD_LIBRARY_PATH="$stub${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}" dotnet test Rotator.slnx --no-build; } 2>&1 | tee "$tmp/test.log"
rc=${PIPESTATUS[0]}

kill "$mariadb" ${xvfb:-} 2>/dev/null; wait 2>/dev/null
passed=$(grep -oE 'Passed: +[0-9]+' "$tmp/test.log" | awk '{s+=$2} END {print s+0}')
failed=$(grep -oE 'Failed: +[0-9]+' "$tmp/test.log" | awk '{s+=$2} END {print s+0}')
echo "tests: $passed passed, $failed failed"
[ "$rc" -eq 0 ] && [ "$failed" -eq 0 ] && [ "$passed" -gt 0 ]
