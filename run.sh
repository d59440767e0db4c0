#!/usr/bin/env bash
# ./run.sh test     installs what is missing, builds, and runs the tests under Xvfb.
# ./run.sh example  installs what is missing, builds, and starts the example host program
#                   (under Xvfb when no DISPLAY is set); reviews it sends are kept in reviews.jsonl.
# Both start the review service stand-in (stubs/review_service.py) on 127.0.0.1:${REVIEW_PORT:-8765}
# and point http_proxy at it for that run only.
set -euo pipefail
cd "$(dirname "$0")"
mode=${1:?usage: ./run.sh test|example}

if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null || [ ! -e /usr/lib/mono/4.5/System.Windows.Forms.dll ]; then
  sudo=""; [ "$(id -u)" = 0 ] || sudo=sudo
  $sudo apt-get update
  $sudo env DEBIAN_FRONTEND=noninteractive apt-get install -y mono-devel libmono-system-windows-forms4.0-cil xvfb
fi

if [ "$mode" = test ]; then
  dotnet build tests
  store=$(mktemp)
else
  dotnet build example
  store=$PWD/reviews.jsonl
fi

port=${REVIEW_PORT:-8765}
python3 stubs/review_service.py "$port" "$store" &
stub=$!
trap 'kill $stub' EXIT
for _ in $(seq 50); do (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null && break; sleep 0.1; done
export http_proxy=http://127.0.0.1:$port REVIEW_STORE=$store

if [ "$mode" = test ]; then
  xvfb-run -a dotnet test tests --no-build
elif [ -n "${DISPLAY:-}" ]; then
  mono example/bin/Debug/net48/Example.exe
else
  xvfb-run -a mono example/bin/Debug/net48/Example.exe
fi
