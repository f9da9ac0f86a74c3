<?xml version="1.0" encoding="utf-8"?>
<!-- Turns a block pattern's style sheet into the block's own style sheet; the plain form keeps it as it is. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
	<xsl:include href="convertor-common.xslt"/>
	<xsl:output method="xml" encoding="utf-8" omit-xml-declaration="yes"/>
</xsl:stylesheet>
