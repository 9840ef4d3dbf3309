#!/bin/bash
# 构建全部并运行测试（测试自己用 scripts/db.sh 启动或复用本机 MariaDB 并重建库），在 Xvfb 下跑 xunit。
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build SyleLor.sln
xvfb-run -a dotnet test tests/SyleLor.Tests.csproj --no-build "$@"
