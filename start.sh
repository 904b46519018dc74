#!/usr/bin/env bash
# Starts the designer: builds if needed, starts Xvfb when no display is set, starts the device
# stand-in (stubs/Device) on loopback when asked, and runs the program under Mono with MONO_IOMAP=all.
# Usage: ./start.sh [--device galrelor|jallazo] [--factory]
set -u
cd "$(dirname "$0")"
device=""
# The upgrade library's discovery broadcast goes to this machine only.
args=(--broadcast 127.0.0.1)
while [ $# -gt 0 ]; do
  case "$1" in
    --device) device="${2:-}"; shift 2 || shift ;;
    --factory) args+=(--factory); shift ;;
    *) echo "usage: ./start.sh [--device galrelor|jallazo] [--factory]" >&2; exit 2 ;;
  esac
done
case "$device" in ""|galrelor|jallazo) ;; *) echo "--device takes galrelor or jallazo" >&2; exit 2 ;; esac

exe=RENRITIA.JALLAZO/bin/Debug/net48/RENRITIA.JALLAZO.exe
stand_in=stubs/Device/bin/Debug/net48/Device.exe
if [ ! -f "$exe" ] || [ ! -f "$stand_in" ] || [ -n "$(find DMModuleLib IXRATOR Node RENRITIA.* stubs -newer "$exe" \( -name '*.cs' -o -name '*.CS' -o -name '*.csproj' -o -name '*.resx' -o -name '*.xml' \) -not -path '*/obj/*' -not -path '*/bin/*' -print -quit)" ]; then
  dotnet build DMDesigner.sln -nologo -v q -clp:ErrorsOnly || exit 1
fi

pids=()
trap 'for p in "${pids[@]}"; do kill "$p" 2>/dev/null; done' EXIT
if [ -z "${DISPLAY:-}" ]; then
  n=99
  while [ -e "/tmp/.X$n-lock" ]; do n=$((n + 1)); done
  Xvfb ":$n" -screen 0 1280x1024x24 >/dev/null 2>&1 &
  pids+=($!)
  export DISPLAY=":$n"
  sleep 1
fi
if [ -n "$device" ]; then
  mono "$stand_in" --model "$device" </dev/null &
  pids+=($!)
fi
MONO_IOMAP=all mono "$exe" "${args[@]}"
