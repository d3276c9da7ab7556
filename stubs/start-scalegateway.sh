#!/usr/bin/env bash
# Starts the scale gateway stand-in (stubs/scalegateway/scalegateway.py: SOAP scanTaf/undoScanTAF for BrareTra.exe)
# in the background on 127.0.0.1:33557 with stubs/scalegateway/receipts.xml, unless that port already answers.
cd "$(dirname "$0")/.."
port=33557
(exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null && exit 0
mkdir -p .run
nohup python3 stubs/scalegateway/scalegateway.py $port stubs/scalegateway/receipts.xml >.run/scalegateway.log 2>&1 &
for _ in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null && exit 0; sleep 0.1; done
echo "scale gateway stand-in did not start (see .run/scalegateway.log)" >&2; exit 1
