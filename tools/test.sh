#!/usr/bin/env bash
# Installs what is missing, starts Firebird, builds every project and runs the tests (windows under Xvfb).
set -euo pipefail
cd "$(dirname "$0")/.."
bash tools/setup.sh
dotnet build ObmeVio.slnx -v q -clp:ErrorsOnly
# Under Mono, once System.Web is loaded in the test process, the Firebird client's next connection asks System.Web's
# hosting environment for its path, and that hands the process's configuration over to System.Web: the test config's
# appSettings and endpoints are read no more. So tests that read the test config run where nothing before loads System.Web.
xvfb-run -a -s "-screen 0 1280x1024x24" dotnet test tests/Tests.csproj --no-build \
  --filter "FullyQualifiedName~LicenseServiceClientTests|FullyQualifiedName~GisGkhApiServiceHelperTests"
xvfb-run -a -s "-screen 0 1280x1024x24" dotnet test tests/Tests.csproj --no-build \
  --filter "FullyQualifiedName!~LicenseServiceClientTests&FullyQualifiedName!~GisGkhApiServiceHelperTests&FullyQualifiedName!~LicenceServerCheckTests&FullyQualifiedName!~FeedBackEMailTests&FullyQualifiedName!~WebInsTests&FullyQualifiedName!~Reforma882SiteTests&FullyQualifiedName!~OneCImportTests&FullyQualifiedName!~ParcelsOfRosreestrLandInParcelDatabase"
# The 1C runs find the stand-in's COM class by loading every assembly beside the running program; beside the tests that
# takes in the xunit adapter and with it System.Web: they run alone, with the rosreestr run (neither reads the test
# config). Both run under the README start's MONO_IOMAP=all, which maps the program's Windows paths.
MONO_IOMAP=all xvfb-run -a -s "-screen 0 1280x1024x24" dotnet test tests/Tests.csproj --no-build \
  --filter "FullyQualifiedName~OneCImportTests|FullyQualifiedName~ParcelsOfRosreestrLandInParcelDatabase"
# The browser runs read their Chrome arguments (headless, no sandbox for root) from the test config: in a process of their own.
xvfb-run -a -s "-screen 0 1280x1024x24" dotnet test tests/Tests.csproj --no-build --filter "FullyQualifiedName~WebInsTests|FullyQualifiedName~Reforma882SiteTests"
# The licence client's endpoint is read through WCF's configuration (seen to empty later config reads as above): the
# licence check through the program's own code and the feedback e-mail (SMTP server from the test config) run alone.
xvfb-run -a -s "-screen 0 1280x1024x24" dotnet test tests/Tests.csproj --no-build --filter "FullyQualifiedName~LicenceServerCheckTests"
xvfb-run -a -s "-screen 0 1280x1024x24" dotnet test tests/Tests.csproj --no-build --filter "FullyQualifiedName~FeedBackEMailTests"
