#!/bin/bash
# Starts the site as start.sh does, on a freshly loaded database, runs the tests on it and stops what it started.
cd "$(dirname "$0")"
FRESH_DATABASE=1 ./start.sh > /tmp/shoppingcart-site.log 2>&1 &
site=$!
trap 'kill $site' EXIT
until curl -sf -o /dev/null http://127.0.0.1:8080/; do
    kill -0 $site 2> /dev/null || { cat /tmp/shoppingcart-site.log; exit 1; }
    sleep 2
done
dotnet test tests
