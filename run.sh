#!/bin/sh
# Starts the cloud disk stand-in serving FOLDER as the disk of USER (no USER: nobody is signed in),
# then the program with its browser and its own requests pointed at it; under Xvfb where there is no display.
# Usage: ./run.sh FOLDER [USER] [PORT] [SHARES_PER_DAY]
set -e
cd "$(dirname "$0")"
folder=$(realpath "${1:?usage: ./run.sh FOLDER [USER] [PORT] [SHARES_PER_DAY]}")
port=${3:-8800}
dotnet build BaiDuYunShare.slnx -v q -nologo
mono stubs/PanServer/bin/Debug/net48/PanServer.exe "$port" "$folder" "${4:-300}" ${2:-} &
server=$!
trap 'kill $server' EXIT
bin=BaiDuYunShare/bin/Debug/net48
sed -i "s#key=\"PanUrl\" value=\"[^\"]*\"#key=\"PanUrl\" value=\"http://127.0.0.1:$port\"#" $bin/BaiDuYunShare.exe.config
export PAN_SERVER=http://127.0.0.1:$port
if [ -n "$DISPLAY" ]; then mono $bin/BaiDuYunShare.exe; else xvfb-run -a mono $bin/BaiDuYunShare.exe; fi
