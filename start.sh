#!/bin/bash
# Starts the game's web server stand-in on 127.0.0.1:${PORT:-5080}, then the game in the example host with
# http_proxy pointing the server's name at it. Arguments go to the host: [data folder] [--offline].
port=${PORT:-5080}
dotnet build -v q Game.slnx > /dev/null || exit 1
dotnet stubs/AdServer/bin/Debug/net10.0/AdServer.dll --urls http://127.0.0.1:$port &
trap "kill $!" EXIT
until (echo > /dev/tcp/127.0.0.1/$port) 2> /dev/null; do sleep 0.2; done
http_proxy=http://127.0.0.1:$port dotnet example/bin/Debug/net10.0/Example.dll "$@"
