#!/bin/sh
# Both jobs: start on tab 1 at 1.1; a swipe to page N shows tab N at N.N.
dotnet build example/Host.cs -v q || exit 1
out=$(printf '3\n1\n2\n' | dotnet run example/Host.cs)
if [ "$out" = "$(printf 'Tab 1: 1.1\nTab 3: 3.3\nTab 1: 1.1\nTab 2: 2.2')" ]; then
    echo "1 passed, 0 failed"
else
    printf '%s\n0 passed, 1 failed\n' "$out"
    exit 1
fi
