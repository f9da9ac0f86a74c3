<?xml version="1.0" encoding="utf-8"?>
<!-- Draft of a page: the same frame as the published page. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
	<xsl:include href="page.xslt"/>
</xsl:stylesheet>
