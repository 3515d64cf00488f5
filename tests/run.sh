#!/usr/bin/env bash
# Builds and runs the tests as root, under Xvfb, inside a network namespace of their own with only
# lo up: there the first capture device is "any", which sees the tests' loopback traffic, and no
# packet leaves the machine. The address stand-in answers 81.2.69.160 there.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build tests
ns=renviren-tests
ip netns add $ns 2>/dev/null || true
ip netns exec $ns ip link set lo up
ip netns exec $ns python3 stubs/ipinfo.py 8765 81.2.69.160 &
trap 'kill $!' EXIT
IPINFO_URL=http://127.0.0.1:8765/ip MONO_THREADS_SUSPEND=coop ip netns exec $ns xvfb-run -a dotnet test tests --no-build "$@"
