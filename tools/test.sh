#!/usr/bin/env bash
# Installs what is missing, starts Firebird, builds every project and runs the tests (windows under Xvfb).
set -euo pipefail
cd "$(dirname "$0")/.."
bash tools/setup.sh
dotnet build ObmeVio.slnx -v q -clp:ErrorsOnly
# The tests whose client reads its endpoint from the test config run in a process of their own: in a long run, Mono's
# configuration system can lose the test assembly's config once other code has used the configuration classes.
xvfb-run -a -s "-screen 0 1280x1024x24" dotnet test tests/Tests.csproj --no-build \
  --filter "FullyQualifiedName~LicenseServiceClientTests|FullyQualifiedName~GisGkhApiServiceHelperTests"
xvfb-run -a -s "-screen 0 1280x1024x24" dotnet test tests/Tests.csproj --no-build \
  --filter "FullyQualifiedName!~LicenseServiceClientTests&FullyQualifiedName!~GisGkhApiServiceHelperTests&FullyQualifiedName!~LicenceServerCheckTests&FullyQualifiedName!~FeedBackEMailTests&FullyQualifiedName!~WebInsTests&FullyQualifiedName!~Reforma882SiteTests&FullyQualifiedName!~OneCImportTests"
# The 1C runs find the stand-in's COM class by loading every assembly beside the running program; beside the tests that
# takes in the xunit adapter and with it System.Web, and under Mono the next Firebird connection then turns the process's
# configuration over to System.Web's (no appSettings are read after that): they run alone.
xvfb-run -a -s "-screen 0 1280x1024x24" dotnet test tests/Tests.csproj --no-build --filter "FullyQualifiedName~OneCImportTests"
# The browser runs read their Chrome arguments (headless, no sandbox for root) from the test config: in a process of their own.
xvfb-run -a -s "-screen 0 1280x1024x24" dotnet test tests/Tests.csproj --no-build --filter "FullyQualifiedName~WebInsTests|FullyQualifiedName~Reforma882SiteTests"
# Once the licence client has read its endpoint, a Firebird connection empties later config reads under Mono: the
# licence check through the program's own code and the feedback e-mail (SMTP server from the test config) run alone.
xvfb-run -a -s "-screen 0 1280x1024x24" dotnet test tests/Tests.csproj --no-build --filter "FullyQualifiedName~LicenceServerCheckTests"
xvfb-run -a -s "-screen 0 1280x1024x24" dotnet test tests/Tests.csproj --no-build --filter "FullyQualifiedName~FeedBackEMailTests"
