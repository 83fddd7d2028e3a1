#!/usr/bin/env bash
# Builds and starts the site (start.sh), then runs the tests against it.
set -eu
cd "$(dirname "$0")"
bash start.sh
dotnet test tests
