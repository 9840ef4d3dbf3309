#!/bin/bash
# 构建全部并运行测试：启动（或复用）本机 MariaDB、重建 his 库、构建解决方案、在 Xvfb 下跑 xunit。
set -euo pipefail
cd "$(dirname "$0")/.."
bash scripts/db.sh
dotnet build SyleLor.sln
xvfb-run -a dotnet test tests/SyleLor.Tests.csproj --no-build "$@"
