<?xml version="1.0" encoding="utf-8"?>
<!--
	Converts the HTML of a description or a text block of an older website: the input is its XHTML
	wrapped in one root element, the output the content of that root. A src attribute that points
	into the old image catalogue is given the id of the media file instead (urn:htmlOwner returns
	the id, or nothing for any other src); everything else is copied.
-->
<xsl:stylesheet version="1.0"
	xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
	xmlns:htmlOwner="urn:htmlOwner"
	exclude-result-prefixes="htmlOwner">

	<xsl:output method="xml" omit-xml-declaration="yes" encoding="utf-8"/>

	<xsl:template match="/">
		<xsl:apply-templates select="*/node()"/>
	</xsl:template>

	<xsl:template match="@src">
		<xsl:variable name="mediaFileId" select="htmlOwner:GetMediaFileIdBySrc(string(.))"/>
		<xsl:choose>
			<xsl:when test="$mediaFileId != ''">
				<xsl:attribute name="src">
					<xsl:value-of select="$mediaFileId"/>
				</xsl:attribute>
			</xsl:when>
			<xsl:otherwise>
				<xsl:copy/>
			</xsl:otherwise>
		</xsl:choose>
	</xsl:template>

	<xsl:template match="node() | @*">
		<xsl:copy>
			<xsl:apply-templates select="node() | @*"/>
		</xsl:copy>
	</xsl:template>
</xsl:stylesheet>
