<?xml version="1.0" encoding="utf-8"?>
<!-- Writes a scheme (css-class elements holding one element per CSS property) as a style sheet. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
	<xsl:output method="text" encoding="utf-8"/>

	<xsl:template match="/">
		<xsl:apply-templates select="*/css-class"/>
	</xsl:template>

	<xsl:template match="css-class">
		<xsl:value-of select="@name"/>
		<xsl:text>&#10;{&#10;</xsl:text>
		<xsl:for-each select="*[normalize-space(.) != '']">
			<xsl:value-of select="local-name()"/>
			<xsl:text>:</xsl:text>
			<xsl:value-of select="normalize-space(.)"/>
			<xsl:text>;&#10;</xsl:text>
		</xsl:for-each>
		<xsl:text>}&#10;</xsl:text>
	</xsl:template>
</xsl:stylesheet>
